/*
 * Drives the menu scenes through Play, one fresh game per test, and checks pages, popups, saved
 * prefs, scene names and the game's log after typed commands. Each test sets its start state with
 * prefs given to Play or through Race.Returning, which starts a player past the tutorial on the
 * game-mode page. It then sends tap and wait commands and reads the results back through Shows,
 * Text, Pref, Get and Scene. The menu page is read from the static BgTextures.bgNum: 0 is the
 * title, 1 settings, 2 the store, 3 the game modes and 4 the story stages.
 */
using Xunit;

namespace Tests
{
	/// <summary>
	/// The title and menu pages, the tutorial, the story tournaments, the store, the promo code,
	/// more games and ads, and the loading screen.
	/// </summary>
	public class MenuTests
	{
		/// <summary>
		/// Reads the page by reflection; the unboxing cast needs the static to hold an int.
		/// </summary>
		static int Page (Play p)
		{
			return (int)p.Get ("BgTextures", "bgNum");
		}

		[Fact]
		public void TitleSlidesInAndATapOpensTheGameModePage ()
		{
			// Newuser 4 puts the player past the tutorial, and DTotalCoins seeds the saved balance
			// that the game-mode page later shows as $1200.
			Play p = new Play ("Newuser", 4, "DTotalCoins", 1200);
			// At boot the title is not shown yet; it counts as shown only after the 3-second
			// slide-in.
			Assert.False (p.Shows ("title_bg"));
			p.Do ("wait 3");
			Assert.True (p.Shows ("title_bg"));
			// The title music loops again after the one-off clip.
			p.Do ("wait 1");
			// The music source is reached with dynamic through the static instance field mee, so
			// member names are only checked when the test runs.
			dynamic music = ((dynamic)p.Get ("DragRaceMenu", "mee")).audio;
			Assert.True (music.clip.name == "sound0" && music.loop);
			// The 2-second wait lets the page switch finish before bgNum is read.
			p.Do ("tap taptocontinue", "wait 2");
			Assert.Equal (3, Page (p));
			Assert.True (p.Shows ("practice_gui") && p.Shows ("quickrace_gui") && p.Shows ("storymode_gui"));
			Assert.Equal ("$1200", p.Text ("AvailableCons_txt"));
		}

		[Fact]
		public void SettingsStoreAndHomeTabsOpenTheirPages ()
		{
			Play p = Race.Returning ();
			// Every tab tap is followed by 2 seconds so the page has changed before it is checked.
			p.Do ("tap settings_gui", "wait 2");
			Assert.Equal (1, Page (p));
			Assert.True (p.Shows ("soundbtn") && p.Shows ("promo_btn"));
			p.Do ("tap store_gui", "wait 2");
			Assert.Equal (2, Page (p));
			Assert.True (p.Shows ("pack1"));
			p.Do ("tap home_gui", "wait 2");
			Assert.Equal (0, Page (p));
			Assert.True (p.Shows ("title_bg"));
		}

		[Fact]
		public void NewPlayerGetsPopupOneAndOnlyPractice ()
		{
			// With no prefs, Newuser reads 0, a first run: pop1 shows and the upgrade button stays
			// hidden.
			Play p = new Play ();
			p.Do ("wait 3", "tap taptocontinue", "wait 2");
			Assert.Equal (0, p.Pref ("Newuser"));
			Assert.True (p.Shows ("pop1"));
			Assert.False (p.Shows ("upgrade_btn"));
			// With pop1 closed, quick race and story taps are refused, so the scene and page stay
			// put; only practice loads MainGame.
			p.Do ("tap pop_ok", "tap quickrace_gui", "tap storymode_gui", "wait 1");
			Assert.Equal ("DragRacingMenu", p.Scene);
			Assert.Equal (3, Page (p));
			p.Do ("tap practice_gui", "wait 1");
			Assert.Equal ("MainGame", p.Scene);
		}

		[Fact]
		public void TutorialStepsFollowPracticeQuickRaceAndStory ()
		{
			// Step 1, after the practice race that RaceTests plays.
			Play p = new Play ("Newuser", 1);
			// Newuser 1 is the step after the practice race; ToGameMode closes pop1 only if it
			// shows.
			Race.ToGameMode (p);
			// At this step story is still refused, so the page stays 3, while quick race now
			// starts.
			p.Do ("tap storymode_gui", "wait 1");
			Assert.Equal (3, Page (p));
			p.Do ("tap quickrace_gui", "wait 1");
			Assert.Equal ("MainGame", p.Scene);
			Race.Start (p);
			Race.Drive (p, "perfect");
			// A won quick race with perfect shifts moves the step from 1 to 2.
			Assert.Equal (2, p.Pref ("Newuser"));
			p.Do ("wait 2");
			Assert.True (p.Shows ("popUp3"));
			p.Do ("tap ok_gui", "wait 1");
			Assert.Equal ("DragRacingUpgrade", p.Scene);
			// Back from the upgrade scene at step 2, the upgrade button stays hidden; the story
			// popup's OK then sets the step to 4, and the button shows after the home-to-game-mode
			// path.
			p.Do ("tap back_gui", "wait 3");
			Assert.False (p.Shows ("upgrade_btn"));
			p.Do ("tap storymode_gui", "wait 2");
			Assert.True (p.Shows ("pop2"));
			p.Do ("tap pop_ok");
			Assert.Equal (4, p.Pref ("Newuser"));
			p.Do ("tap home_gui", "wait 1", "tap taptocontinue", "wait 1");
			Assert.True (p.Shows ("upgrade_btn"));
		}

		[Fact]
		public void StoryStageGoesThroughLoadingToTheOpponentChoice ()
		{
			Play p = Race.Returning ();
			p.Do ("tap storymode_gui", "wait 2");
			Assert.Equal (4, Page (p));
			// A stage tap goes through the loading scene first; one second later the opponent
			// choice is up and tournamentNumber holds the stage, here 1.
			p.Do ("tap stage1btn");
			Assert.Equal ("loading", p.Scene);
			p.Do ("wait 1");
			Assert.Equal ("DragRaceSelectRacer", p.Scene);
			Assert.Equal (1, p.Get ("DragRaceMenu", "tournamentNumber"));
		}

		/// <summary>
		/// UnlockedLevels is the count of beaten opponents: stage 2 needs 5, so 4 leaves the menu
		/// in place, while stages 3 and 4 need 10 and 15.
		/// </summary>
		[Theory]
		[InlineData (4, "stage2btn", false)]
		[InlineData (5, "stage2btn", true)]
		[InlineData (10, "stage3btn", true)]
		[InlineData (15, "stage4btn", true)]
		public void StagesOpenAtFiveTenAndFifteenClearedOpponents (int cleared, string stage, bool opens)
		{
			Play p = Race.Returning ("UnlockedLevels", cleared);
			p.Do ("tap storymode_gui", "wait 2", "tap " + stage, "wait 1");
			Assert.Equal (opens ? "DragRaceSelectRacer" : "DragRacingMenu", p.Scene);
		}

		[Fact]
		public void StoreTabShowsThePacksAndABuyAsksBilling ()
		{
			Play p = Race.Returning ();
			p.Do ("tap store_gui", "wait 2");
			foreach (string pack in new string[] { "noads", "pack1", "pack2", "pack3", "pack4", "alllevels_btn", "allcars_btn" })
				Assert.True (p.Shows (pack), pack);
			// The tap only has to reach billing: purchaseFailedEvent in the log shows that the
			// request was made and answered.
			p.Do ("tap pack1", "wait 1");
			Assert.Contains ("purchaseFailedEvent", p.Log.ToString ());
		}

		[Fact]
		public void PurchaseThatSucceedsGrantsItsCoinsOrUnlockAndHidesItsButton ()
		{
			Play p = Race.Returning ("DTotalCoins", 100);
			// The route goes through the upgrade scene and back, then to the coins page, and must
			// leave exactly two inventory queries.
			p.Do ("tap upgrade_gui", "wait 1", "tap back_gui", "wait 3", "tap CoinsBuy_gui", "wait 2");
			// Splitting the log on the event name gives one more piece than there are matches,
			// hence the minus one.
			Assert.Equal (2, p.Log.ToString ().Split ("queryInventorySucceededEvent").Length - 1);
			// Purchase fires the billing success handler directly for each product id.
			p.Purchase ("com.integer.dragracing2015.40kcash");
			p.Purchase ("com.integer.dragracing2015.alllevels");
			p.Do ("wait 1");
			// The 100 seeded plus 40000 from the cash pack gives 40100, and the all-levels unlock
			// sets 20; both bought buttons hide, while pack2 stays.
			Assert.Equal (40100, p.Pref ("DTotalCoins"));
			Assert.Equal (20, p.Pref ("UnlockedLevels"));
			Assert.False (p.Shows ("pack1") || p.Shows ("alllevels_btn"));
			Assert.True (p.Shows ("pack2"));
		}

		[Fact]
		public void FreeCoinsPayLikeShareAndDownloadOnce ()
		{
			// The dotted key sets the menu static comingfor before boot, as if an earlier scene
			// had left the menu heading for the store page.
			Play p = new Play ("DragRaceMenu.comingfor", "Storepage", "Newuser", 4);
			p.Do ("wait 2", "tap freecoins_gui", "wait 2", "tap like_free", "tap share_free", "tap download_free", "wait 6");
			// The three rewards add up to 4500 on an unset balance, and each button hides once it
			// is used.
			Assert.Equal (1000 + 1000 + 2500, p.Pref ("DTotalCoins"));
			Assert.False (p.Shows ("like_free") || p.Shows ("share_free") || p.Shows ("download_free"));
			// likedFree saved as the string true marks the like as taken, so the tap pays nothing
			// and 10 stays 10.
			p = new Play ("DragRaceMenu.comingfor", "Storepage", "Newuser", 4, "DTotalCoins", 10, "likedFree", "true");
			p.Do ("wait 2", "tap freecoins_gui", "wait 2", "tap like_free", "wait 6");
			Assert.Equal (10, p.Pref ("DTotalCoins"));
			// Left by home: the title and game-mode pages take the taps.
			p.Do ("tap home_gui", "wait 2", "tap taptocontinue", "wait 2", "tap Note", "wait 6");
			Assert.Equal (10, p.Pref ("DTotalCoins"));
			Assert.DoesNotContain ("OpenURL", p.Log.ToString ());
		}

		[Fact]
		public void PromoCodeCreditsAndItsButtonGoes ()
		{
			Play p = Race.Returning ();
			// The type command enters the code into the input the promo button opens; Returning
			// seeds no coins, so the 80000 read is the whole credit.
			p.Do ("tap settings_gui", "wait 2", "tap promo_btn", "type PROMO2015");
			Assert.Equal (80000, p.Pref ("DTotalCoins"));
			// Coming back to settings by way of home and the title, the promo button stays gone
			// while sound still shows.
			p.Do ("tap home_gui", "wait 2", "tap taptocontinue", "wait 2", "tap settings_gui", "wait 2");
			Assert.False (p.Shows ("promo_btn"));
			Assert.True (p.Shows ("soundbtn"));
		}

		[Fact]
		public void MoreGamesAndMenuAdsReachTheSdk ()
		{
			Play p = Race.Returning ();
			p.Do ("tap moregames_gui", "wait 1");
			// Both lines are written to the game's log by the ad and more-games calls; the test
			// checks only that they were reached.
			Assert.Contains ("gameConfigs: ad for page MENU", p.Log.ToString ());
			Assert.Contains ("gameConfigs: more games", p.Log.ToString ());
		}

		/// <summary>
		/// Each case gives the scene that loading leads to, the expected hint text (null for any
		/// other hint) and the commands from the game-mode page; note the double space in the
		/// reward lines, which is matched exactly.
		/// </summary>
		[Theory]
		[InlineData ("MainGame", "REWARD FOR THIS RACE IS  $2000", "tap storymode_gui", "wait 2", "tap stage1btn", "wait 1", "tap opponent1", "wait 2", "tap select_gui")]
		[InlineData ("MainGame", "REWARD FOR THIS RACE IS  $1500", "tap quickrace_gui", "wait 1", "tap select_gui")]
		[InlineData ("DragRacingMenu", "YOU MUST SELECT A GAME MODE TO START THE RACE.", "tap upgrade_gui", "wait 1", "tap select_gui")]
		[InlineData ("DragRacingUpgrade", null, "tap upgrade_gui")]
		public void LoadingShowsTheRewardTheModeLineOrAHintThenLoads (string next, string line, params string[] commands)
		{
			Play p = Race.Returning ();
			p.Do (commands);
			Assert.Equal ("loading", p.Scene);
			string shown = p.Text ("hint_txt");
			// A null line means an ordinary hint: it must be non-empty and be neither the reward
			// line nor the mode warning.
			if (line != null)
				Assert.Equal (line, shown);
			else
				Assert.True (shown.Length > 0 && !shown.StartsWith ("REWARD FOR THIS RACE") && !shown.StartsWith ("YOU MUST"), shown);
			// One more second lets loading hand over to the next scene.
			p.Do ("wait 1");
			Assert.Equal (next, p.Scene);
		}
	}
}
