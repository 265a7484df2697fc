/*
 * Runs the opponent-selection screen. Start shows a level-complete popup when
 * DragRaceLvlComplete.comingforNew asks for it, starts looped music, picks the tournament's boss
 * image, shows the next opponent's car, finds the buttons and fades them in one after another.
 * Update handles clicks: while the popup is up only OK responds, otherwise each button loads
 * another scene, mostly through the loading scene with Loading.levelName as the destination.
 * startTrack repeats the play button's routing for outside callers.
 */
using System;
using System.Linq;
using UnityEngine;

public class selectOpponent : MonoBehaviour
{
	private GUITexture home_gui;
	private GUITexture fb_gui;
	private GUITexture g_gui;
	private GUITexture achiv_gui;
	private GUITexture lead_gui;
	private GUITexture settings_gui;
	private GUITexture store_gui;
	private GUITexture upgrade_gui;
	private GUITexture stage1btn;
	private GUITexture boss1;
	private GUITexture opponent1;
	private GUITexture opponent2;
	private GUITexture opponent3;
	private GUITexture opponent4;
	private GUITexture moregames_gui;
	private GUITexture play_gui;
	public GameObject[] AllCarsOpponents;
	public Texture[] opponentBossTexture;
	public GUITexture Bosstexture;
	public static selectOpponent mee;
	public static bool IsStageCleared = false;
	public GUITexture transparentBg;
	public GUITexture popUp1;
	public GUITexture ok_gui;
	private bool disablebutton;
	private void Start()
	{
		transparentBg.enabled = false;
		popUp1.enabled = false;
		ok_gui.enabled = false;
		// Resetting the flag makes the popup appear only once per completion.
		if (DragRaceLvlComplete.comingforNew == "lvlComplete")
		{
			DragRaceLvlComplete.comingforNew = "none";
			disablebutton = true;
			transparentBg.enabled = true;
			popUp1.enabled = true;
			ok_gui.enabled = true;
		}

		mee = this;
		audio.clip = DragRaceMenu.mee.allSounds[0];
		audio.loop = true;
		audio.Play();
		// tournamentNumber is counted from 1, so tournament 2 takes opponentBossTexture[1].
		Bosstexture.texture = opponentBossTexture[DragRaceMenu.tournamentNumber - 1];
		print((DragRaceMenu.OpponentsClearedNum - 1) + "To show cars " + DragRaceMenu.OpponentsClearedNum);
		if (DragRaceMenu.OpponentsClearedNum > 0)
		{
			AllCarsOpponents[DragRaceMenu.OpponentsClearedNum - 1].SetActive(false);
		}

		// Each tournament holds five opponents. With tournament 2 and 7 cleared, car 6 is hidden
		// and car 7 shown; with 10 or more cleared, index 9, the last, stays shown.
		if (DragRaceMenu.OpponentsClearedNum >= DragRaceMenu.tournamentNumber * 5)
		{
			AllCarsOpponents[DragRaceMenu.tournamentNumber * 5 - 1].SetActive(true);
		}
		else
		{
			AllCarsOpponents[DragRaceMenu.OpponentsClearedNum].SetActive(true);
		}

		home_gui = GUIUtils.FindAndFit("home_gui");
		fb_gui = GUIUtils.FindAndFit("fb_gui");
		g_gui = GUIUtils.FindAndFit("g_gui");
		achiv_gui = GUIUtils.FindAndFit("achiv_gui");
		lead_gui = GUIUtils.FindAndFit("lead_gui");
		store_gui = GUIUtils.FindAndFit("store_gui");
		settings_gui = GUIUtils.FindAndFit("settings_gui");
		upgrade_gui = GUIUtils.FindAndFit("upgrade_gui");
		moregames_gui = GUIUtils.FindAndFit("moregames_gui");
		play_gui = GUIUtils.FindAndFit("play_gui");
		// Maps the logo entry point onto a stage button name for the lookups below.
		if (DragRaceMenu.comingfor == "logo")
		{
			DragRaceMenu.comingfor = "stage2btn";
		}

		// The stage button and its boss image are found by composed names, such as stage2btn and
		// stage2btnboss.
		stage1btn = GUIUtils.FindAndFit(DragRaceMenu.comingfor);
		boss1 = GUIUtils.FindAndFit(DragRaceMenu.comingfor + "boss");
		opponent1 = GUIUtils.FindAndFit("opponent1");
		opponent2 = GUIUtils.FindAndFit("opponent2");
		opponent3 = GUIUtils.FindAndFit("opponent3");
		opponent4 = GUIUtils.FindAndFit("opponent4");
		// Alpha is set to zero instantly first so each element starts hidden, then fades in with
		// delays from 0.3 to 0.65 seconds.
		iTween.FadeTo(stage1btn.gameObject, iTween.Hash("alpha", 0, "time", 0));
		iTween.FadeTo(opponent1.gameObject, iTween.Hash("alpha", 0, "time", 0));
		iTween.FadeTo(opponent2.gameObject, iTween.Hash("alpha", 0, "time", 0));
		iTween.FadeTo(opponent3.gameObject, iTween.Hash("alpha", 0, "time", 0));
		iTween.FadeTo(opponent4.gameObject, iTween.Hash("alpha", 0, "time", 0));
		iTween.FadeTo(boss1.gameObject, iTween.Hash("alpha", 0, "time", 0));
		iTween.FadeTo(stage1btn.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.3f));
		iTween.FadeTo(opponent1.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.4));
		iTween.FadeTo(opponent2.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.45f));
		iTween.FadeTo(opponent3.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.55f));
		iTween.FadeTo(opponent4.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.6f));
		iTween.FadeTo(boss1.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.65f));
	}

	private void Update()
	{
		// disablebutton is set only when the popup is shown; OK goes straight to the menu scene,
		// without the loading scene.
		if (Input.GetMouseButtonDown(0) && disablebutton)
		{
			if (ok_gui.GetScreenRect().Contains(Input.mousePosition))
			{
				DragRaceMenu.comingfor = "selecttournment";
				Application.LoadLevel("DragRacingMenu");
			}
		}

		if (Input.GetMouseButtonDown(0) && !disablebutton)
		{
			if (home_gui.GetScreenRect().Contains(Input.mousePosition))
			{
				print("back to select tournment");
				DragRaceMenu.comingfor = "selecttournment";
				Application.LoadLevel("DragRacingMenu");
			}

			if (upgrade_gui.GetScreenRect().Contains(Input.mousePosition))
			{
				Loading.levelName = "DragRacingUpgrade";
				Application.LoadLevel("loading");
			}

			if (store_gui.GetScreenRect().Contains(Input.mousePosition))
			{
				DragRaceMenu.comingfor = "Storepage";
				Loading.levelName = "DragRacingMenu";
				Application.LoadLevel("loading");
			}

			if (settings_gui.GetScreenRect().Contains(Input.mousePosition))
			{
				DragRaceMenu.comingfor = "settingspage";
				Loading.levelName = "DragRacingMenu";
				Application.LoadLevel("loading");
			}

			if (play_gui.GetScreenRect().Contains(Input.mousePosition))
			{
				// With no car selected the player goes to upgrades. After a cleared stage the next
				// stage button name is built and capped at four, so 1 cleared gives stage2btn and
				// 5 gives stage4btn; otherwise the race starts.
				if (DragRacingUpgrade.carselected)
				{
					if (IsStageCleared)
					{
						IsStageCleared = false;
						DragRaceMenu.comingfor = "stage" + Math.Min (DragRaceMenu.StagesCleared + 1, 4) + "btn";
						Loading.levelName = "DragRaceSelectRacer";
						Application.LoadLevel("loading");
					}
					else
					{
						Loading.levelName = "MainGame";
						Application.LoadLevel("loading");
					}
				}
				else
				{
					Loading.levelName = "DragRacingUpgrade";
					Application.LoadLevel("loading");
				}
			}
		}
	}

	public void startTrack()
	{
		if (DragRacingUpgrade.carselected)
		{
			if (IsStageCleared)
			{
				IsStageCleared = false;
				DragRaceMenu.comingfor = "stage" + Math.Min (DragRaceMenu.StagesCleared + 1, 4) + "btn";
				Loading.levelName = "DragRaceSelectRacer";
				Application.LoadLevel("loading");
			}
			else
			{
				Loading.levelName = "MainGame";
				Application.LoadLevel("loading");
			}
		}
		else
		{
			Loading.levelName = "DragRacingUpgrade";
			Application.LoadLevel("loading");
		}

		// Cleared after routing in every branch.
		IsStageCleared = false;
	}
}
