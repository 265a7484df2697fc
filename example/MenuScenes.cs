using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Builders of the menu scenes: DragRacingMenu, loading, DragRaceSelectRacer and
	/// DragRacingLevelComplete. Each makes only the objects its scripts find by name or read from
	/// public fields. Positions are viewport centres on the 800x480 screen; buttons tapped on the
	/// same page do not overlap, also at the x positions the scripts move them to.
	/// </summary>
	public static class MenuScenes
	{
		// The tab row at the top, shared by the menu, the opponent choice and level complete.
		const float TopY = 0.92f;

		static GUITexture Tab (string name, float x)
		{
			return Make.Gui (name, x, TopY, 96, 48);
		}

		public static void DragRacingMenu ()
		{
			// The ads and cross-promotion stand-in lives in the first scene and is kept across loads.
			if (!gameConfigs.mee)
				Make.Obj ("gameConfigs", 0, 0).AddComponent<gameConfigs> ();

			DragRaceMenu menu = Make.Script<DragRaceMenu> ("DragRaceMenu");
			menu.bg_gui = Make.Gui ("menu_bg", 0.5f, 0.5f, 800, 480);
			Make.Gui ("settingsbg", 0.5f, 0.45f, 600, 300).enabled = false;
			Make.Gui ("strip_line", 0.45f, 0.7f, 500, 8).enabled = false;

			// Tabs; the "over" states sit on their tab, are not tapped and start hidden.
			Tab ("home_gui", 0.08f);
			Tab ("homeOver_gui", 0.08f);
			Tab ("settings_gui", 0.22f);
			Tab ("settingsOver_gui", 0.22f).enabled = false;
			Tab ("store_gui", 0.36f);
			Tab ("upgrade_gui", 0.5f);
			Tab ("moregames_gui", 0.64f);
			menu.AvailableCons_txt = Make.Text ("AvailableCons_txt", 0.76f, 0.95f);
			Make.Gui ("CoinsBuy_gui", 0.92f, TopY, 64, 48);
			Make.Gui ("play_gui", 0.88f, 0.1f, 128, 64);

			// Title pieces start where hideTitle puts them; showTitle slides them in.
			Make.Gui ("blackStrip", 0.5f, 1f, 800, 40);
			Make.Gui ("blackStrip_1", 0.5f, -1f, 800, 40);
			Make.Gui ("yellow_line", 0.68f, 1.1f, 400, 8);
			Make.Gui ("yellow_line2", -0.38f, -1.2f, 400, 8);
			Make.Gui ("title_bg", 1.8f, 0.6f, 500, 160);
			Make.Gui ("drag", -1f, 0.68f, 200, 80);
			Make.Gui ("racing", 1.8f, 0.52f, 200, 80);
			Make.Gui ("taptocontinue", 1.8f, 0.3f, 200, 40);
			Make.Gui ("dd3", 1.6f, 0.5f, 160, 160);
			menu.dd3_rot = Make.Obj ("dd3_rot", 0, 0);
			menu.dd3_rot.transform.position = new Vector3 (0, 0, 6);
			menu.wheelTexture = new Texture2D (64, 64);

			// Game-mode page: enablecam moves these to x 0.1, 0.4, 0.7 and the note to 0.18.
			Make.Gui ("practice_gui", -0.3f, 0.5f, 128, 128);
			Make.Gui ("quickrace_gui", -0.3f, 0.5f, 128, 128);
			Make.Gui ("storymode_gui", -0.3f, 0.5f, 128, 128);
			Make.Gui ("Note", -0.3f, 0.22f, 200, 40);
			menu.upgrade_btn = Make.Gui ("upgrade_btn", 0.85f, 0.22f, 128, 48);

			// Tournament page: callStorymode moves these to x 0.05, 0.28, 0.515, 0.75.
			for (int i = 1; i <= 4; i++)
				Make.Gui ("stage" + i + "btn", -0.3f, 0.5f, 80, 160);

			// Settings page. The store's buttons answer taps while Store.InbuyScreen stays set, also
			// here, so the promo button sits in the store grid's empty corner.
			menu.soundbtn = Make.Gui ("soundbtn", 0.3f, 0.45f, 96, 96);
			menu.soundBtn = menu.soundbtn;
			menu.promo_btn = Make.Gui ("promo_btn", 0.86f, 0.33f, 160, 48);
			menu.soundbtn.gameObject.SetActive (false);
			menu.promo_btn.gameObject.SetActive (false);

			// Store page: two tabs, then the buy list and the free-coins list in one grid, as the
			// store's buttons answer taps on both tabs.
			menu.buycoins_gui = Make.Gui ("buycoins_gui", 0.3f, 0.78f, 160, 40);
			menu.freecoins_gui = Make.Gui ("freecoins_gui", 0.6f, 0.78f, 160, 40);
			menu.buyCoins_go = Make.Obj ("buyCoins", 0, 0);
			menu.freecoins_go = Make.Obj ("freeCoins", 0, 0);
			Store store = Make.Obj ("Store", 0, 0).AddComponent<Store> ();
			Transform buy = menu.buyCoins_go.transform, free = menu.freecoins_go.transform;
			store.noads = StoreItem ("noads", 0, 0, buy);
			store.pack1 = StoreItem ("pack1", 1, 0, buy);
			store.pack2 = StoreItem ("pack2", 2, 0, buy);
			store.pack3 = StoreItem ("pack3", 3, 0, buy);
			store.pack4 = StoreItem ("pack4", 0, 1, buy);
			store.alllevels_btn = StoreItem ("alllevels_btn", 1, 1, buy);
			store.allcars_btn = StoreItem ("allcars_btn", 2, 1, buy);
			store.like_free = StoreItem ("like_free", 0, 2, free);
			store.share_free = StoreItem ("share_free", 1, 2, free);
			store.download_free = StoreItem ("download_free", 2, 2, free);
			// Menu_Textures: 0..12 show on the buy tab, 17.. on the free-coins tab, 13..16 on
			// neither; the labels filling 7..16 are not tapped.
			List<GUITexture> items = new List<GUITexture> {
				store.noads, store.pack1, store.pack2, store.pack3, store.pack4, store.alllevels_btn, store.allcars_btn
			};
			for (int i = 7; i <= 16; i++)
				items.Add (Make.Gui ("store_item_" + i, 0.05f + 0.1f * (i - 7), 0.05f, 48, 16, i <= 12 ? buy : free));
			items.Add (store.like_free);
			items.Add (store.share_free);
			items.Add (store.download_free);
			menu.Menu_Textures = items.ToArray ();

			// Tutorial popups.
			menu.transparentbg = Cover ("transparentbg");
			menu.pop1 = Make.Gui ("pop1", 0.5f, 0.55f, 400, 200);
			menu.pop2 = Make.Gui ("pop2", 0.5f, 0.55f, 400, 200);
			menu.pop_ok = Make.Gui ("pop_ok", 0.5f, 0.3f, 96, 48);

			menu.allSounds = Make.Clips ("sound", 15);
		}

		// A dimming overlay that the scripts slide in (x 0 or -0.05) and out (x 1): its pixel inset
		// starts at the position's left edge and is wider than the screen.
		static GUITexture Cover (string name)
		{
			GUITexture cover = Make.Gui (name, 1f, 0.5f, 880, 480);
			cover.pixelInset = new Rect (0, -240, 880, 480);
			return cover;
		}

		// A store button in a grid of 4 columns and 3 rows below the store tabs.
		static GUITexture StoreItem (string name, int column, int row, Transform parent)
		{
			return Make.Gui (name, 0.14f + 0.24f * column, 0.6f - 0.18f * row, 160, 72, parent);
		}

		public static void loading ()
		{
			Loading loading = Make.Script<Loading> ("Loading");
			loading.hint_txt = Make.Text ("hint_txt", 0.5f, 0.2f);
			loading.wheelTexture = new Texture2D (64, 64);
		}

		public static void DragRaceSelectRacer ()
		{
			selectOpponent select = Make.Script<selectOpponent> ("selectOpponent");
			Tab ("home_gui", 0.08f);
			Tab ("settings_gui", 0.22f);
			Tab ("store_gui", 0.36f);
			Tab ("upgrade_gui", 0.5f);
			Tab ("moregames_gui", 0.64f);
			Make.Gui ("fb_gui", 0.1f, 0.08f, 64, 48);
			Make.Gui ("g_gui", 0.2f, 0.08f, 64, 48);
			Make.Gui ("achiv_gui", 0.3f, 0.08f, 64, 48);
			Make.Gui ("lead_gui", 0.4f, 0.08f, 64, 48);
			Make.Gui ("play_gui", 0.85f, 0.1f, 128, 64);

			// Only the current stage's label and boss; selectOpponent maps "logo" to stage 2.
			string stage = DragRaceMenu.comingfor.StartsWith ("stage") ? DragRaceMenu.comingfor : "stage2btn";
			Make.Gui (stage, 0.5f, 0.76f, 200, 40);
			for (int i = 1; i <= 5; i++) {
				GUITexture button = Make.Gui (i < 5 ? "opponent" + i : stage + "boss", 0.12f + 0.19f * (i - 1), 0.5f, 128, 96);
				if (i == 5)
					button.gameObject.tag = "Theif";
				button.gameObject.AddComponent<multiGuiholder_cyviza> ().multi_texture = Make.Textures ("locked", "next", "cleared");
			}
			select.Bosstexture = Make.Gui ("boss_picture", 0.75f, 0.25f, 128, 64);
			select.opponentBossTexture = Make.Textures ("boss1", "boss2", "boss3", "boss4");
			select.AllCarsOpponents = new GameObject[20];
			for (int i = 0; i < 20; i++)
				select.AllCarsOpponents [i] = Make.Obj ("opponent_car_" + i, 0, 0);

			// Stage-cleared popup.
			select.transparentBg = Make.Gui ("transparentBg", 0.5f, 0.5f, 800, 480);
			select.popUp1 = Make.Gui ("popUp1", 0.5f, 0.55f, 400, 200);
			select.ok_gui = Make.Gui ("ok_gui", 0.5f, 0.3f, 96, 48);
			// In front of the opponent buttons: the GUITexture with the higher z takes the tap.
			foreach (GUITexture popup in new GUITexture[] { select.transparentBg, select.popUp1, select.ok_gui })
				popup.transform.position += Vector3.forward;
		}

		public static void DragRacingLevelComplete ()
		{
			DragRaceLvlComplete complete = Make.Script<DragRaceLvlComplete> ("DragRaceLvlComplete");
			Make.Gui ("menu_bg", 0.5f, 0.5f, 800, 480);
			Tab ("home_gui", 0.08f);
			Tab ("store_gui", 0.22f);
			complete.moregames_gui = Tab ("moregames_gui", 0.36f);
			Make.Gui ("add_coins", 0.92f, TopY, 64, 48);
			Make.Gui ("fshare", 0.12f, 0.1f, 96, 48);
			Make.Gui ("play_gui", 0.88f, 0.1f, 128, 64);

			// The titles (one is shown by the winner) and the scoreboard boxes; fittext fits the
			// pieces under NewLevelComplete by their own names.
			complete.pagetitle = new GameObject[] {
				Make.Gui ("youwon", 0.5f, 0.78f, 300, 60).gameObject,
				Make.Gui ("youlost", 0.5f, 0.78f, 300, 60).gameObject,
				Make.Gui ("enginestalled", 0.5f, 0.78f, 300, 60).gameObject
			};
			Transform page = Make.Obj ("NewLevelComplete", 0, 0).transform;
			foreach (GUITexture box in new GUITexture[] {
				Make.Gui ("box1", 0.27f, 0.42f, 320, 200, page),
				Make.Gui ("box2", 0.73f, 0.42f, 320, 200, page),
				Make.Gui ("trophy", 0.12f, 0.62f, 64, 64, page)
			})
				box.gameObject.AddComponent<fittext> ();
			complete.GameTexture = Make.Gui ("game_mode_image", 0.5f, 0.62f, 96, 48);
			complete.GameModeImage = Make.Textures ("quickrace_or_practice", "tournament1", "tournament2", "tournament3", "tournament4");
			complete.flaganim = Make.Obj ("flag", 0, 0);
			complete.PlayerNameIs = Make.Text ("player_name", 0.2f, 0.62f);
			complete.OpponentNameIs = Make.Text ("opponent_name", 0.66f, 0.62f);

			// Scoreboard: labels 0..4 and values 0..3 are the player's, label 5 the coins total,
			// labels 6..10 and values 4..7 the opponent's.
			complete.scoreboardTexts = new GUIText[11];
			complete.scoreboardTextsValues = new GUIText[8];
			for (int side = 0; side < 2; side++) {
				float x = side == 0 ? 0.14f : 0.6f;
				for (int row = 0; row < 4; row++) {
					float y = 0.55f - 0.07f * row;
					complete.scoreboardTexts [side * 6 + row] = Make.Text ("score_label_" + (side * 6 + row), x, y);
					complete.scoreboardTextsValues [side * 4 + row] = Make.Text ("score_value_" + (side * 4 + row), x + 0.2f, y);
				}
				complete.scoreboardTexts [side * 6 + 4] = Make.Text ("score_label_" + (side * 6 + 4), x, 0.27f);
			}
			complete.scoreboardTexts [5] = Make.Text ("score_label_5", 0.76f, 0.95f);

			// Popups: the upgrade offer (buy, close) and the tutorial steps (ok).
			complete.transparentGui = Cover ("transparentGui");
			complete.popUp1 = Make.Gui ("popUp1", 0.5f, 0.55f, 400, 200);
			complete.popUp2 = Make.Gui ("popUp2", 0.5f, 0.55f, 400, 200);
			complete.popUp3 = Make.Gui ("popUp3", 0.5f, 0.55f, 400, 200);
			complete.popUp4 = Make.Gui ("popUp4", 0.5f, 0.55f, 400, 200);
			complete.popUp5 = Make.Gui ("popUp5", 0.5f, 0.55f, 400, 200);
			complete.buyGui = Make.Gui ("buyGui", 0.3f, 0.3f, 96, 48);
			complete.ok_gui = Make.Gui ("ok_gui", 0.5f, 0.3f, 96, 48);
			complete.closeGui = Make.Gui ("closeGui", 0.7f, 0.3f, 96, 48);
		}
	}
}
