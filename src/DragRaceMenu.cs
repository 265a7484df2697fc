/*
 * Runs the main menu scene of a drag-racing game: a title screen, a mode page, a stage page, a
 * settings page and a coin store, all built from GUITexture elements that iTween fades, moves and
 * scales. Start loads saved progress and coins from PlayerPrefs, hides every element, then picks
 * an entry route from the static comingfor value. Every page change goes through resetButtons,
 * which hides all pages and blocks taps, and its coroutine enablecam, which 0.4 seconds later
 * stores the page number in BgTextures.bgNum and shows that page. Update tests each tap against
 * the button rects, gated by that page number and by the tutorial step saved under
 * gameEnum.Newuser. It leaves the scene by setting Loading.levelName and loading the "loading"
 * scene, while static fields carry the chosen mode, stage and route between scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DragRaceMenu : MonoBehaviour
{
	/// <summary>
	/// Most of these private textures are looked up by object name in Start; the public ones
	/// further down are assigned in the Inspector.
	/// </summary>
	private GUITexture menu_bg;
	private GUITexture home_gui;
	private GUITexture settings_gui;
	private GUITexture store_gui;
	private GUITexture upgrade_gui;
	private GUITexture homeOver_gui;
	private GUITexture settingsOver_gui;
	private GUITexture storeOver_gui;
	private GUITexture upgradeOver_gui;
	private GUITexture moregames_gui;
	private GUITexture play_gui;
	private GUITexture quickrace_gui;
	private GUITexture practice_gui;
	private GUITexture storymode_gui;
	private GUITexture Note;
	private GUITexture stage1btn;
	private GUITexture stage2btn;
	private GUITexture stage3btn;
	private GUITexture stage4btn;
	
	/// <summary>
	/// Starts as "none"; the mode buttons in Update and callStorymode set it to "quickrace",
	/// "practice" or "storymode" before a scene change.
	/// </summary>
	public static string GameModeis = "none";
	public static int CarGardeNum = 1;
	/// <summary>
	/// Read by Start to choose how the menu opens; the stage buttons set it to their own name
	/// before leaving for racer selection.
	/// </summary>
	public static string comingfor = "logo";
	/// <summary>
	/// Progress count that callStorymode and the stage buttons compare with 5, 10 and 15 to unlock
	/// stages 2, 3 and 4.
	/// </summary>
	public static int OpponentsClearedNum = 0;
	public static int StagesCleared = 0;
	public static string playerName = "Please Enter Your Name";

	public static bool nameenetered = false;
	/// <summary>
	/// The starting value is replaced in Start by the saved balance, and resetButtons rereads it so
	/// the "$" label always shows the stored amount.
	/// </summary>
	public static float TotalCoins = 30000;
	/// <summary>
	/// Twenty-one amounts in four groups of five, where the fifth of each group is the group's
	/// largest, followed by one final entry.
	/// </summary>
	public static int[] storyModeRewards = new int[] {
		2000,
		2500,
		3000,
		3500,
		5000,
		4000,
		4500,
		5000,
		5500,
		7000,
		6000,
		6500,
		7000,
		8000,
		10000,
		8000,
		9000,
		10000,
		12000,
		15000,
		20000
	};

	/// <summary>
	/// Reset to 0 in Start; the stage buttons set it to 1 through 4 just before the racer selection
	/// scene loads.
	/// </summary>
	public static int tournamentNumber = 0;

	/// <summary>
	/// Marks a first launch: when the Newuser key is missing it is created with 0, the first
	/// tutorial step, and learn mode is switched on.
	/// </summary>
	void checkplayerprefs ()
	{
		if (!PlayerPrefs.HasKey (gameEnum.Newuser)) {
			PlayerPrefs.SetInt (gameEnum.Newuser, 0);
			multitouch.learnMode = true;
		}
	}
	void Start ()
	{
		// The upgrade button stays hidden until the mode page is shown with a tutorial step of at
		// least 3.
		upgrade_btn.enabled = false;

		DragRaceLvlComplete.comingfromLFpage = false;

		// The flag must equal the exact string "true"; when it does, each key in
		// gameEnum.vehiclebuyed is set to 1.
		if (PlayerPrefs.GetString (gameEnum.allCarsBuyed) == "true") {
			for (int q=0; q<gameEnum.vehiclebuyed.Length; q++) {
				PlayerPrefs.SetInt (gameEnum.vehiclebuyed [q], 1);

			}
	
		}



		if (PlayerPrefs.GetInt (gameEnum.UnlockedLevels) >= 20) {
			OpponentsClearedNum = 20;
			
		}
		// The first vehicle key is set to 1 on every start, so at least that vehicle counts as
		// owned.
		PlayerPrefs.SetInt (gameEnum.vehiclebuyed [0], 1);
		// GetInt returns 0 for a missing key, and writing the value straight back makes the key
		// exist from now on; a saved 12500 is read as 12500f, turned into the string "12500" and
		// stored again as 12500.
		TotalCoins = PlayerPrefs.GetInt (gameEnum.DTotalCoins);
		PlayerPrefs.SetInt (gameEnum.DTotalCoins, int.Parse (TotalCoins + ""));
		
	
		// The tutorial overlay and its two pop-ups start hidden; Update shows pop1 at tutorial
		// step 0 and callStorymode shows pop2 at step 2.
		transparentbg.enabled = false;
		pop1.enabled = false;
		pop2.enabled = false;
		pop_ok.enabled = false;
		mee = this;

		// Must stay before checkplayerprefs, which turns learn mode back on for a new user.
		multitouch.learnMode = false;
		buyCoins_go.SetActive (false);
		freecoins_go.SetActive (false);

		checkplayerprefs ();
		print ("new user?? " + PlayerPrefs.GetInt (gameEnum.Newuser));
		tournamentNumber = 0;
		// Replaces the cap of 20 set above with the saved count, which the stage unlock checks
		// then use.
		OpponentsClearedNum = PlayerPrefs.GetInt (gameEnum.UnlockedLevels);
		// Each later method uses these references, so the lookups have to finish before any page
		// change or fade.
		menu_bg = GUIUtils.FindAndFit ("menu_bg");
		home_gui = GUIUtils.FindAndFit ("home_gui");
		settingsbg = GUIUtils.FindAndFit ("settingsbg");
		store_gui = GUIUtils.FindAndFit ("store_gui");
		settings_gui = GUIUtils.FindAndFit ("settings_gui");
		upgrade_gui = GUIUtils.FindAndFit ("upgrade_gui");
		moregames_gui = GUIUtils.FindAndFit ("moregames_gui");
		play_gui = GUIUtils.FindAndFit ("play_gui");
		
		homeOver_gui = GUIUtils.FindAndFit ("homeOver_gui");
		settingsOver_gui = GUIUtils.FindAndFit ("settingsOver_gui");
		quickrace_gui = GUIUtils.FindAndFit ("quickrace_gui");
		practice_gui = GUIUtils.FindAndFit ("practice_gui");
		storymode_gui = GUIUtils.FindAndFit ("storymode_gui");
		Note = GUIUtils.FindAndFit ("Note");
		CoinsBuy_gui = GUIUtils.FindAndFit ("CoinsBuy_gui");
		stage1btn = GUIUtils.FindAndFit ("stage1btn");
		stage2btn = GUIUtils.FindAndFit ("stage2btn");
		stage3btn = GUIUtils.FindAndFit ("stage3btn");
		stage4btn = GUIUtils.FindAndFit ("stage4btn");
		strip_line = GUIUtils.FindAndFit ("strip_line");
		blackStrip = GUIUtils.FindAndFit ("blackStrip");
		blackStrip_1 = GUIUtils.FindAndFit ("blackStrip_1");
		yellow_line = GUIUtils.FindAndFit ("yellow_line");
		yellow_line2 = GUIUtils.FindAndFit ("yellow_line2");
		title_bg = GUIUtils.FindAndFit ("title_bg");
		drag = GUIUtils.FindAndFit ("drag");
		racing = GUIUtils.FindAndFit ("racing");
		dd3 = GUIUtils.FindAndFit ("dd3");
		taptocontinue = GUIUtils.FindAndFit ("taptocontinue");
		print (taptocontinue.guiTexture.color);

		// A square one twelfth of the screen width, placed two thirds across and halfway down; at
		// 1280x720 it is about 107 px wide at (853, 360).
		wheelPosition = new Rect (Screen.width / 1.5f, Screen.height / 2, Screen.width / 12, Screen.width / 12);
		// Integer division: a 1280 px wide screen gives a font size of 55.
		AvailableCons_txt.fontSize = Screen.width / 23;
		
		// Zero-time fades hide everything at once, so elements appear only when enablecam or a
		// store method fades them back in.
		iTween.FadeTo (home_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (settings_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (store_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		iTween.FadeTo (homeOver_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (menu_bg.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (upgrade_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (moregames_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (play_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (stage1btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (stage2btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (stage3btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (stage4btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (buycoins_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (freecoins_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));

		foreach (GUITexture tex in Menu_Textures) {
			iTween.FadeTo (tex.gameObject, iTween.Hash ("alpha", 0, "time", 0));

		}
		
		print (" coming for " + comingfor);
		// The "logo" path plays the title music through ShowMenu. Every path plays swapSound, then
		// brings the looping clip 0 back after 1 second.
		if (comingfor == "logo") {
			print ("aaa");
			Invoke ("swapSound", 2.5f);
			StartCoroutine (switchtoSound (0, true, 3.5f));
			StartCoroutine ("ShowMenu");
		}  
		// This starts a new if-chain, so "logo" matches none of the branches below; a route name
		// that is not listed, such as the stage names set in Update, runs no branch and leaves
		// every element at alpha 0.
		if (comingfor == "gamemode") {
			StartCoroutine ("Showgamemode");
			Invoke ("swapSound", 0.1f);
			StartCoroutine (switchtoSound (0, true, 1.0f));
		} else if (comingfor == "selecttournment") {
			StartCoroutine ("Showselecttournment");
			Invoke ("swapSound", 0.1f);
			StartCoroutine (switchtoSound (0, true, 1.0f));
		} else if (comingfor == "homepage") {
			DragRacingUpgrade.carselected = false;
			resetButtons (0, homeOver_gui, home_gui);
			showTitle ();
			Invoke ("swapSound", 0.1f);
			StartCoroutine (switchtoSound (0, true, 1.0f));
		} else if (comingfor == "Storepage") {
			print ("coming to store");
			buyCoins_go.SetActive (true);
			freecoins_go.SetActive (true);
			resetButtons (2, home_gui, store_gui);
			CoinsBuy_gui.guiTexture.enabled = false;
			Invoke ("ShowInapps", 0.5f);
			
			Invoke ("swapSound", 0.1f);
			StartCoroutine (switchtoSound (0, true, 1.0f));
		} else if (comingfor == "settingspage") {
			resetButtons (1, settingsOver_gui, settings_gui);
			Invoke ("offsettingGui", 0.8f);
			Invoke ("swapSound", 0.1f);
			StartCoroutine (switchtoSound (0, true, 1.0f));
		}
		
	}
	/// <summary>
	/// Plays clip 1 once; callers pair it with switchtoSound so the looping clip 0 starts again
	/// afterwards.
	/// </summary>
	void swapSound ()
	{
		audio.clip = allSounds [1];
		audio.loop = false;
		audio.Play ();
	}
	/// <summary>
	/// Slides the title pieces to their places with delays staggered from 0 to 0.8 s, using
	/// GUITexture positions in viewport fractions; rotateIt turns the wheel on after 1 s.
	/// </summary>
	void showTitle ()
	{
		iTween.MoveTo (blackStrip.gameObject, iTween.Hash ("y", 0.98f, "time", 0.3f));
		iTween.MoveTo (blackStrip_1.gameObject, iTween.Hash ("y", -0.09f, "time", 0.3f));
		iTween.MoveTo (yellow_line.gameObject, iTween.Hash ("x", 0.043, "y", 0, "delay", 0.5, "time", 0.3f));
		iTween.MoveTo (yellow_line2.gameObject, iTween.Hash ("x", 0.135, "y", 0, "delay", 0.7, "time", 0.3f));
		iTween.MoveTo (title_bg.gameObject, iTween.Hash ("x", 0.21, "delay", 0.6, "time", 0.2f));
		iTween.MoveTo (drag.gameObject, iTween.Hash ("x", 0.26, "delay", 0.7, "time", 0.5f, "easetype", "easeOutBack"));
		iTween.RotateTo (drag.gameObject, iTween.Hash ("x", 0.26, "delay", 0.7, "time", 0.5f, "easetype", "easeOutBack"));
		iTween.MoveTo (racing.gameObject, iTween.Hash ("x", 0.32, "delay", 0.7, "time", 0.5f, "easetype", "easeOutBack"));
		iTween.MoveTo (taptocontinue.gameObject, iTween.Hash ("x", 0.63, "delay", 0.6, "time", 0.2f));
		iTween.MoveTo (dd3.gameObject, iTween.Hash ("x", 0.69, "delay", 0.8, "time", 0.5f));
		iTween.MoveTo (dd3_rot.gameObject, iTween.Hash ("z", 0.18, "delay", 0.8, "time", 0.4f));
			
		Invoke ("rotateIt", 1);
	}
	void rotateIt ()
	{
		showRotater = true;
	}
	/// <summary>
	/// Sends the title pieces back to positions outside the visible 0..1 range, most of them at
	/// once with time 0, and stops the wheel drawing straight away.
	/// </summary>
	void hideTitle ()
	{
		iTween.MoveTo (blackStrip.gameObject, iTween.Hash ("y", 1, "time", 0.3f));
		iTween.MoveTo (blackStrip_1.gameObject, iTween.Hash ("y", -1f, "time", 0.3f));
		iTween.MoveTo (yellow_line.gameObject, iTween.Hash ("x", 0.68, "y", 1.1, "delay", 0, "time", 0.3f));
		iTween.MoveTo (yellow_line2.gameObject, iTween.Hash ("x", -0.38, "y", -1.2, "delay", 0, "time", 0.3f));
		iTween.MoveTo (title_bg.gameObject, iTween.Hash ("x", 1.8, "delay", 0, "time", 0.2f));
		iTween.MoveTo (drag.gameObject, iTween.Hash ("x", -1, "delay", 0, "time", 0, "easetype", "easeOutBack"));
		iTween.MoveTo (racing.gameObject, iTween.Hash ("x", 1.8, "delay", 0, "time", 0, "easetype", "easeOutBack"));
		iTween.MoveTo (taptocontinue.gameObject, iTween.Hash ("x", 1.8, "delay", 0, "time", 0));
		iTween.MoveTo (dd3.gameObject, iTween.Hash ("x", 1.6, "delay", 0, "time", 0.5f));
		iTween.MoveTo (dd3_rot.gameObject, iTween.Hash ("z", 6, "delay", 0, "time", 0.4f));
		showRotater = false;
	}
	/// <summary>
	/// Timeline for a logo start: title and home page at 0.1 s and looping clip 0 at 0.6 s; after
	/// that, Start's swapSound plays clip 1 at 2.5 s and switchtoSound restarts clip 0 at 3.5 s.
	/// </summary>
	IEnumerator ShowMenu ()
	{
		yield return new WaitForSeconds (0.1f);
		print ("logo off");
		showTitle ();
		resetButtons (0, homeOver_gui, home_gui);	
	
				
		yield return new WaitForSeconds (0.5f);
		audio.clip = allSounds [0];
		audio.loop = true;
		audio.Play ();
		// The Unity object test skips runActions when gameConfigs.mee is null or destroyed.
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.MENU_page);
		}
	}
	/// <summary>
	/// Used when coming back to the mode page: page 3 shows after 1 s, and the upgrade button
	/// slides up from below the screen once the tutorial step is 3 or more.
	/// </summary>
	IEnumerator Showgamemode ()
	{
		print (" sam showgame");
		
		Store.InbuyScreen = false;
		yield return new WaitForSeconds (1.0f);
		resetButtons (3, homeOver_gui, play_gui);
		
		if (PlayerPrefs.GetInt (gameEnum.Newuser) >= 3) {
			upgrade_btn.enabled = true;
			iTween.MoveFrom (upgrade_btn.gameObject, iTween.Hash ("y", -1f, "delay", 0f, "time", 0.3f, "easetype", "linear"));
						
		}
		
		
	}
	/// <summary>
	/// Waits 0.2 s, then opens the stage page in the same way as the Story Mode button.
	/// </summary>
	IEnumerator Showselecttournment ()
	{
		print (" shiw yournmeny");
		yield return new WaitForSeconds (0.2f);
		callStorymode ();
	}
	/// <summary>
	/// Hides every page element and blocks input for 0.4 seconds, then enablecam shows the page.
	/// guiA is enabled and guiB is disabled, so callers pass the "over" and normal states of the
	/// tab they land on.
	/// </summary>
	void resetButtons (int page, GUITexture guiA, GUITexture guiB)
	{
		homeOver_gui.enabled = false;
		strip_line.enabled = false;
		settingsbg.enabled = false;
		// Reread here so the "$" label that enablecam writes matches the saved balance.
		TotalCoins = PlayerPrefs.GetInt (gameEnum.DTotalCoins);
		
		
		
		// Settings-only controls; offsettingGui turns them back on once the settings page is open.
		soundbtn.gameObject.SetActive (false);
		promo_btn.gameObject.SetActive (false);
		Store.Inminiscreen = false;
		
		promo_btn.enabled = false;
		CoinsBuy_gui.enabled = false;
		upgrade_btn.enabled = false;
		AvailableCons_txt.text = string.Empty;
		
		store_gui.enabled = true;
		upgrade_gui.enabled = true;
		
		// These fades take 0.1 s, well inside the 0.4 s before enablecam fades the new page in
		// over 0.8 s.
		play_gui.enabled = false;
		iTween.FadeTo (quickrace_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (storymode_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (practice_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (Note.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (home_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (settings_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (store_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		
		iTween.FadeTo (homeOver_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (menu_bg.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (upgrade_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (moregames_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (play_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.FadeTo (stage1btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (stage2btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (stage3btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (stage4btn.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		
		
		foreach (GUITexture tex in Menu_Textures) {
			iTween.FadeTo (tex.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		}
		// Update ignores page taps while this is set; enablecam clears it first, so a tap during
		// the transition cannot start a second page change.
		disablebuttons = true;
		StartCoroutine (enablecam (page, guiA, guiB));
		
	}
	/// <summary>
	/// Page numbers in this class: 0 title with Play, 1 settings or leaving for another scene, 2
	/// store, 3 mode selection, 4 story stages. Update routes taps by the stored number, so it
	/// changes only after this wait.
	/// </summary>
	IEnumerator enablecam (int page, GUITexture guiA, GUITexture guiB)
	{
		yield return new WaitForSeconds (0.4f);
		disablebuttons = false;
		
		BgTextures.bgNum = page;
		guiA.enabled = true;
		guiB.enabled = false;
		quickrace_gui.guiTexture.enabled = false;
		
		storymode_gui.guiTexture.enabled = false;
		practice_gui.guiTexture.enabled = false;
		Note.guiTexture.enabled = false;
		settings_gui.enabled = true;
		AvailableCons_txt.text = "$" + TotalCoins;
		if (BgTextures.bgNum == 1 || BgTextures.bgNum == 2) {
			
			play_gui.enabled = false;
			if (BgTextures.bgNum == 1) {
				CoinsBuy_gui.enabled = true;
				
			}
			
						
		} else if (BgTextures.bgNum == 0) {
			
			play_gui.enabled = true;
			
			CoinsBuy_gui.guiTexture.enabled = false;
			AvailableCons_txt.text = string.Empty;
			
						
		} else if (BgTextures.bgNum == 3) {
			CoinsBuy_gui.enabled = true;
			quickrace_gui.guiTexture.enabled = true;
			storymode_gui.guiTexture.enabled = true;
			practice_gui.guiTexture.enabled = true;
			Note.guiTexture.enabled = true;
			
			// The three mode buttons slide to x 0.1, 0.4 and 0.7 with rising delays, and the Note
			// slides to 0.18; Practice ends at half alpha whatever the step.
			iTween.MoveTo (practice_gui.gameObject, iTween.Hash ("x", 0.1f, "delay", 0.3f, "time", 0.3f, "easetype", "easeOutBack"));
			iTween.MoveTo (quickrace_gui.gameObject, iTween.Hash ("x", 0.4f, "delay", 0.6f, "time", 0.3f, "easetype", "easeOutBack"));
			iTween.MoveTo (storymode_gui.gameObject, iTween.Hash ("x", 0.7f, "delay", 0.8f, "time", 0.3f, "easetype", "easeOutBack"));
			iTween.MoveTo (Note.gameObject, iTween.Hash ("x", 0.18f, "delay", 0.4f, "time", 0.4f, "easetype", "easeOutBack"));
			iTween.FadeTo (practice_gui.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.8f));
			iTween.FadeTo (Note.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
			print ("user num " + PlayerPrefs.GetInt (gameEnum.Newuser));
			// The tutorial step picks the highlight: 0 dims Quick Race and Story Mode to 0.05 and
			// pulses Practice, 1 dims Story Mode and pulses Quick Race, 2 pulses Story Mode, and 3
			// or more leaves both at 0.5.
			if (PlayerPrefs.GetInt (gameEnum.Newuser) == 0) {
				iTween.FadeTo (quickrace_gui.gameObject, iTween.Hash ("alpha", 0.05f, "delay", 0.3f, "time", 0.2f));
				iTween.FadeTo (storymode_gui.gameObject, iTween.Hash ("alpha", 0.05f, "delay", 0.3f, "time", 0.2f));
				// Starts an endless ping-pong in which LookAfterMoving shrinks Practice to scale 0
				// and LookAfterMoving2 grows it back to 0.06, each oncomplete calling the other.
				iTween.ScaleTo (practice_gui.gameObject, iTween.Hash ("x", 0.06, "y", 0.06, "delay", 0.8f, "time", 0.6f, "easetype", "linear", "oncomplete", "LookAfterMoving", "oncompletetarget", gameObject));
				
				
			} else if (PlayerPrefs.GetInt (gameEnum.Newuser) == 1) {
				iTween.FadeTo (storymode_gui.gameObject, iTween.Hash ("alpha", 0.05f, "time", 0.8f));
				iTween.FadeTo (quickrace_gui.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.8f));
				// A looping punch scale on the button for the current tutorial step.
				iTween.PunchScale (quickrace_gui.gameObject, iTween.Hash ("x", 0.06, "y", 0.06, 
					                                        "time", 1.0f, "easetype", "linear", "looptype", "loop"));
				
			} else if (PlayerPrefs.GetInt (gameEnum.Newuser) == 2) {
				
				iTween.FadeTo (quickrace_gui.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.8f));
				iTween.FadeTo (storymode_gui.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.8f));
				iTween.PunchScale (storymode_gui.gameObject, iTween.Hash ("x", 0.06, "y", 0.06, 
				                                                          "time", 1.0f, "easetype", "linear", "looptype", "loop"));
				
			} else {
				iTween.FadeTo (quickrace_gui.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.8f));
				iTween.FadeTo (storymode_gui.gameObject, iTween.Hash ("alpha", 0.5f, "time", 0.8f));
			}
					
		} else if (BgTextures.bgNum == 4) {
			CoinsBuy_gui.enabled = true;
					
		}
		
		
		// These shared tab and background fades run on every page, after the page-specific steps
		// above.
		iTween.FadeTo (home_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		iTween.FadeTo (settings_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		iTween.FadeTo (store_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		
		iTween.FadeTo (homeOver_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		iTween.FadeTo (menu_bg.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		iTween.FadeTo (upgrade_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		iTween.FadeTo (moregames_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		iTween.FadeTo (play_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f));
		
		
	}
	/// <summary>
	/// Half of the Practice pulse loop: one second down to scale 0, then LookAfterMoving2 takes
	/// over.
	/// </summary>
	void LookAfterMoving ()
	{
		iTween.ScaleTo (practice_gui.gameObject, iTween.Hash ("x", 0.0, "y", 0.0, "delay", 0, "time", 1.0f, "easetype", "linear", "oncomplete", "LookAfterMoving2", "oncompletetarget", gameObject));
	}
	void LookAfterMoving2 ()
	{
		iTween.ScaleTo (practice_gui.gameObject, iTween.Hash ("x", 0.06f, "y", 0.06f, "delay", 0, "time", 1.0f, "easetype", "linear", "oncomplete", "LookAfterMoving", "oncompletetarget", gameObject));
		
	}
	/// <summary>
	/// Indices 0 to 12 of Menu_Textures (13 items) fade in over 1.5 s; the counter stops at 13, so
	/// every later item is hidden at once. The free-coins branch in Update splits the same array at
	/// 17, so items 13 to 16 stay hidden in both views.
	/// </summary>
	void buycoinsgui ()
	{
		itemIndex = 0;
		foreach (GUITexture tex in Menu_Textures) {
			if (itemIndex <= 12) {
				iTween.FadeTo (tex.gameObject, iTween.Hash ("alpha", 1, "time", 1.5f));
				itemIndex++;
			} else {
				iTween.FadeTo (tex.gameObject, iTween.Hash ("alpha", 0, "time", 0.0f));
				
			}
		}
		Store.mee.checkLocks ();
		
	}
	
	/// <summary>
	/// Shared counter for both loops over Menu_Textures; each loop resets it to 0 before it starts.
	/// </summary>
	private int itemIndex = 0;
	/// <summary>
	/// Start and Update call this with clip 0 and looping on, one second after swapSound, so the
	/// looping clip returns after the one-shot sound.
	/// </summary>
	IEnumerator switchtoSound (int soundNum, bool loopit, float delay)
	{
		
		yield return new WaitForSeconds (delay);
		audio.clip = allSounds [soundNum];
		audio.loop = loopit;
		
		audio.Play ();
	}
	
	public Texture2D wheelTexture;
	public Rect wheelPosition;
	/// <summary>
	/// Degrees; grows by 200 × Time.deltaTime on each OnGUI call while the wheel is shown.
	/// </summary>
	float angle = 10;
	private bool showRotater;
	
	void OnGUI ()
	{
		if (showRotater) {
			angle += 100 * Time.deltaTime * 2;
			
			Matrix4x4 savedMatrix = GUI.matrix;
			// The rotation goes into GUI.matrix, so the previous matrix is saved and restored to
			// keep other immediate-mode drawing unrotated.
			GUIUtility.RotateAroundPivot (angle, wheelPosition.center);
			GUI.DrawTexture (wheelPosition, wheelTexture);
			
			GUI.matrix = savedMatrix;
		}
	}
	
	public GUITexture bg_gui;
	private GUITexture CoinsBuy_gui;
	public GUIText AvailableCons_txt;
	private GUITexture strip_line;
	private GUITexture settingsbg;
	public GUITexture soundbtn;
	public GUITexture promo_btn;
	public GUITexture upgrade_btn;
	public GameObject buyCoins_go;
	public GameObject freecoins_go;
	public GUITexture buycoins_gui;
	public GUITexture freecoins_gui;
	/// <summary>
	/// Store item textures, split by index between the buy view and the free view.
	/// </summary>
	public GUITexture[] Menu_Textures;
	private GUITexture taptocontinue;
	private GUITexture blackStrip;
	private GUITexture blackStrip_1;
	private GUITexture yellow_line2;
	private GUITexture yellow_line;
	/// <summary>
	/// Index 0 is played looping and index 1 once, by swapSound.
	/// </summary>
	public AudioClip[] allSounds;
	public GUITexture transparentbg;
	public GUITexture pop1;
	public GUITexture pop2;
	public GUITexture pop_ok;
	public GUITexture soundBtn;
	public static DragRaceMenu mee;
	
	private GUITexture title_bg;
	private GUITexture drag;
	private GUITexture racing;
	
	
	public static TouchScreenKeyboard keyboard;
	private GUITexture dd3;
	public GameObject dd3_rot;
	/// <summary>
	/// Runs 0.8 s after the settings page is requested. The promo button appears only when the
	/// saved flag is exactly the string "false"; a missing key reads as an empty string, so it
	/// stays hidden.
	/// </summary>
	private void offsettingGui ()
	{
		settings_gui.enabled = false;
		soundbtn.gameObject.SetActive (true);
		if (PlayerPrefs.GetString (gameEnum.promoentered) == "false") {
			promo_btn.gameObject.SetActive (true);
			promo_btn.enabled = true;
		} else {
			promo_btn.enabled = false;
		}
	}
	
	/// <summary>
	/// Cleared on the title tap and set again by enablebtns 0.2 s later.
	/// </summary>
	private bool enablebuttons = true;
	private bool disablebuttons = false;
	// Update is called once per frame
	void Update ()
	{ 
		// On the title page the settings tab is hidden every frame once taps are allowed again.
		if (BgTextures.bgNum == 0) {
			if (!disablebuttons) {
				settings_gui.enabled = false;
			}
		}
		
		// Page taps count only with no pop-up open and no transition running. The checks below are
		// separate ifs, not an else chain, so one tap is tested against every button, and bgNum
		// keeps the old page until enablecam runs.
		if (!inpopUp) {
			if (Input.GetMouseButtonDown (0)) {
				if (!disablebuttons) {
					
					// On the title page any tap opens the mode page; at step 0 it also opens the
					// first tutorial pop-up, which blocks page taps until its OK.
					if (BgTextures.bgNum == 0) {
						print ("mode");
						
						enablebuttons = false;
						Invoke ("enablebtns", 0.2f);
						Invoke ("swapSound", 0.1f);
						StartCoroutine (switchtoSound (0, true, 1.0f));
						hideTitle ();							
						resetButtons (3, home_gui, homeOver_gui);
						if (PlayerPrefs.GetInt (gameEnum.Newuser) >= 3) {
							upgrade_btn.enabled = true;
							iTween.MoveFrom (upgrade_btn.gameObject, iTween.Hash ("y", -1f, "delay", 0f, "time", 0.3f, "easetype", "linear"));
						}
						
						if (PlayerPrefs.GetInt (gameEnum.Newuser) == 0) {
							inpopUp = true;
							transparentbg.enabled = true;
							iTween.MoveTo (transparentbg.gameObject, iTween.Hash ("x", -0.05f, "delay", 0f, "time", 0.3f, "easetype", "linear"));
							pop1.enabled = true;
							pop_ok.enabled = true;
						}
					}
					
					
					
					
					// Hit tests compare the texture's pixel rect with Input.mousePosition; most
					// buttons also need their texture enabled, so hidden ones ignore taps.
					if (promo_btn.GetScreenRect ().Contains (Input.mousePosition) && promo_btn.guiTexture.enabled) {
						print ("promo code");
						// Passes a prompt and the expected code to gameConfigs.mee.usePromoCode.
						gameConfigs.mee.usePromoCode (
											"Enter Promo Code to get 80000 Cash Free, worth $4.99",
											"PROMO2015");
					}
					
					
					
					if (upgrade_btn.GetScreenRect ().Contains (Input.mousePosition) && upgrade_btn.guiTexture.enabled) {
						resetButtons (1, upgradeOver_gui, upgrade_gui);
						Loading.levelName = "DragRacingUpgrade";
						Application.LoadLevel ("loading");
					}
					
					
					
					if (home_gui.GetScreenRect ().Contains (Input.mousePosition) && home_gui.guiTexture.enabled) {
						print ("home?? ");
						Store.InbuyScreen = false;
						resetButtons (0, homeOver_gui, home_gui);
						showTitle ();
						play_gui.enabled = true;
						iTween.FadeTo (buycoins_gui.gameObject, iTween.Hash ("alpha", 0f, "time", 0));
						iTween.FadeTo (freecoins_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));

					}
					
					
					if (settings_gui.GetScreenRect ().Contains (Input.mousePosition) && settings_gui.enabled) {
						iTween.FadeTo (buycoins_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
						iTween.FadeTo (freecoins_gui.gameObject, iTween.Hash ("alpha", 0, "time", 0));
						resetButtons (1, settingsbg, settings_gui);
						print ("insettings");
						Invoke ("offsettingGui", 0.8f);
						settings_gui.enabled = false;
						
					}
					
					
					// Unlike the upgrade button, this tab has no enabled test, so it reacts on any
					// page where the tap falls inside its rect.
					if (upgrade_gui.GetScreenRect ().Contains (Input.mousePosition)) {
						resetButtons (1, upgradeOver_gui, upgrade_gui);
						Loading.levelName = "DragRacingUpgrade";
						Application.LoadLevel ("loading");
					}
					
					// Opens the store on page 2 with the buy and free groups active; ShowInapps
					// fills the buy view 0.5 s later.
					if (CoinsBuy_gui.GetScreenRect ().Contains (Input.mousePosition) && CoinsBuy_gui.guiTexture.enabled) {
						buyCoins_go.SetActive (true);
						freecoins_go.SetActive (true);
						
						resetButtons (2, home_gui, store_gui);
						CoinsBuy_gui.guiTexture.enabled = false;
						Invoke ("ShowInapps", 0.5f);
					}
				
			
	
					// && binds tighter than ||, so this fires for a tap on the fully opaque buy
					// tab, or on the store tab while it is enabled. The buy tab is then dimmed to
					// 0.1 and the free tab raised to 1, so only the free tab responds next.
					if (buycoins_gui.color.a == 1 && buycoins_gui.GetScreenRect ().Contains (Input.mousePosition) 
							|| store_gui.GetScreenRect ().Contains (Input.mousePosition) && store_gui.enabled) {
						print (" buy coins?? ");
						resetButtons (2, strip_line, store_gui);
						iTween.FadeTo (buycoins_gui.gameObject, iTween.Hash ("alpha", 0.1f, "time", 0));
						iTween.FadeTo (freecoins_gui.gameObject, iTween.Hash ("alpha", 1f, "time", 0));
						buyCoins_go.SetActive (true);
						freecoins_go.SetActive (true);
						Store.InbuyScreen = true;
						Store.Inminiscreen = false;
						buycoinsgui ();



					}

					// Alpha exactly 1 marks the tab that can be tapped; a tap swaps the views,
					// hiding items 0 to 16 and fading in items from index 17 on.
					if (freecoins_gui.color.a == 1) {
						if (freecoins_gui.GetScreenRect ().Contains (Input.mousePosition)) {
							resetButtons (2, strip_line, store_gui);
							iTween.FadeTo (buycoins_gui.gameObject, iTween.Hash ("alpha", 1f, "time", 0));
							iTween.FadeTo (freecoins_gui.gameObject, iTween.Hash ("alpha", 0.1f, "time", 0));
							Store.InbuyScreen = false;
							Store.Inminiscreen = true;
							itemIndex = 0;
							foreach (GUITexture tex in Menu_Textures) {
								if (itemIndex <= 16) {
									iTween.FadeTo (tex.gameObject, iTween.Hash ("alpha", 0, "time", 0));
									itemIndex++;
								} else if (itemIndex >= 17) {
									iTween.FadeTo (tex.gameObject, iTween.Hash ("alpha", 1, "time", 1.5f));
									itemIndex++;
								}
					
							}
							
							
							
						}
					}

					// Responds only while the button is fully opaque.
					if (moregames_gui.GetScreenRect ().Contains (Input.mousePosition)) {
						if (moregames_gui.guiTexture.color.a == 1) {
							gameConfigs.moreGames ();
						}
					}

					// Quick Race is locked at tutorial step 0. At steps 1 and 2, or once a car is
					// selected, it goes straight to the race; otherwise the upgrade scene comes
					// first, so step 4 with no car selected loads DragRacingUpgrade.
					if (quickrace_gui.GetScreenRect ().Contains (Input.mousePosition) && BgTextures.bgNum == 3 && PlayerPrefs.GetInt (gameEnum.Newuser) != 0) {
						GameModeis = "quickrace";
						resetButtons (1, upgradeOver_gui, upgrade_gui);
						print ("stored new user " + PlayerPrefs.GetInt (gameEnum.Newuser));
						if (DragRacingUpgrade.carselected || PlayerPrefs.GetInt (gameEnum.Newuser) <= 2) {
							Loading.levelName = "MainGame";
							Application.LoadLevel ("loading");
						} else {
							Loading.levelName = "DragRacingUpgrade";
							Application.LoadLevel ("loading");
						}
					
						
						
					}
					
					
					
					// Practice switches learn mode on. At step 0 it goes straight to the race and
					// returns, skipping the rest of Update for this frame, pop-up check included.
					if (practice_gui.GetScreenRect ().Contains (Input.mousePosition) && BgTextures.bgNum == 3) {
						Invoke ("swapSound", 0.01f);
						GameModeis = "practice";
						multitouch.learnMode = true;
						resetButtons (1, upgradeOver_gui, upgrade_gui);
						
						if (PlayerPrefs.GetInt (gameEnum.Newuser) == 0) {
							Loading.levelName = "MainGame";
							Application.LoadLevel ("loading");
							return;
						}
												
						if (DragRacingUpgrade.carselected) {
							Loading.levelName = "MainGame";
							Application.LoadLevel ("loading");
						} else {
							Loading.levelName = "DragRacingUpgrade";
							Application.LoadLevel ("loading");
						}
						
						
						
							
					}
					
					
					// Story Mode opens only from tutorial step 2 on.
					if (storymode_gui.GetScreenRect ().Contains (Input.mousePosition) 
						&& BgTextures.bgNum == 3 && PlayerPrefs.GetInt (gameEnum.Newuser) >= 2) {
						print (PlayerPrefs.GetInt (gameEnum.Newuser) + " learned learn " + multitouch.learnMode);
						callStorymode ();
							
					}  
					
					// Stage buttons need alpha exactly 1, so locked stages (left at 0.05 by
					// callStorymode) and buttons still fading in ignore taps; comingfor and
					// tournamentNumber pass the chosen stage to racer selection.
					if (stage1btn.GetScreenRect ().Contains (Input.mousePosition) && BgTextures.bgNum == 4) { 
						if (stage1btn.color.a == 1) {
							print (" racers defeted " + OpponentsClearedNum);
							tournamentNumber = 1;
							comingfor = "stage1btn";
							Loading.levelName = "DragRaceSelectRacer";
							Application.LoadLevel ("loading");
						}
					} 
					
					if (stage2btn.GetScreenRect ().Contains (Input.mousePosition) && BgTextures.bgNum == 4) { 
						if (stage2btn.color.a == 1) {
							// Same thresholds as in callStorymode: 5 for stage 2, 10 for stage 3
							// and 15 for stage 4. With 7 cleared, stages 1 and 2 open and stage 3
							// only logs a message.
							if (OpponentsClearedNum >= 5) {
								tournamentNumber = 2;
								comingfor = "stage2btn";
								Loading.levelName = "DragRaceSelectRacer";
								Application.LoadLevel ("loading");
							} else {
								print ("clear stage 1 boss to unclock");
							}
						}
					} 
					
					
					
					if (stage3btn.GetScreenRect ().Contains (Input.mousePosition) && BgTextures.bgNum == 4) { 
						if (stage3btn.color.a == 1) {
							if (OpponentsClearedNum >= 10) {
								tournamentNumber = 3;
								comingfor = "stage3btn";
								Loading.levelName = "DragRaceSelectRacer";
								Application.LoadLevel ("loading");
							} else {
								print ("clear stage 2 boss to unclock");
							}
						}
					}
					
					if (stage4btn.GetScreenRect ().Contains (Input.mousePosition) && BgTextures.bgNum == 4) { 
						if (stage4btn.color.a == 1) {
							if (OpponentsClearedNum >= 15) {
								tournamentNumber = 4;
								comingfor = "stage4btn";
								Loading.levelName = "DragRaceSelectRacer";
								Application.LoadLevel ("loading");
							} else {
								print ("clear stage 3 boss to unclock");
							}
						}		
					}
				}
			}
		}
		
		
		
		// While a pop-up is open only the OK button is tested. From step 2 on, OK stores step 4,
		// which passes every step check in this class; before that it only closes the first pop-up
		// and leaves the step unchanged.
		if (Input.GetMouseButtonDown (0) && inpopUp) {
			if (pop_ok.GetScreenRect ().Contains (Input.mousePosition)) {
				// A near-zero ScaleFrom over 0.01 s gives a brief press effect.
				iTween.ScaleFrom (pop_ok.transform.guiTexture.gameObject, iTween.Hash (
				"x", 0.01f,
				"y", 0.01f, 
				
				"time", 0.01f));
				if (PlayerPrefs.GetInt (gameEnum.Newuser) >= 2) {
					print ("story modeee " + disablebuttons);
					PlayerPrefs.SetInt (gameEnum.Newuser, 4);
					pop2.enabled = false;
					pop_ok.enabled = false;
					iTween.MoveTo (transparentbg.gameObject, iTween.Hash ("x", 1f, "delay", 0f, "time", 0.3f, "easetype", "linear"));
					GameModeis = "storymode";
					inpopUp = false;
				} else {
					inpopUp = false;
					transparentbg.enabled = true;
					iTween.MoveTo (transparentbg.gameObject, iTween.Hash ("x", 1f, "delay", 0f, "time", 0.3f, "easetype", "linear"));
					pop1.enabled = false;
					pop_ok.enabled = false;
				}
				
				
			}
		}
		
		
		
		
		
	}
	
	private bool inpopUp;
	private void enablebtns ()
	{
		enablebuttons = true;
	}
	/// <summary>
	/// Opens stage page 4, sliding the four buttons in with delays 0.1 s apart; stage 1 fades fully
	/// in and each later stage fades to 1 or 0.05 by progress. The fades finish 1.3 to 1.45 s after
	/// the call, and stage taps work only after that.
	/// </summary>
	private void callStorymode ()
	{
		GameModeis = "storymode";
		resetButtons (4, homeOver_gui, play_gui);

		iTween.MoveTo (stage1btn.gameObject, iTween.Hash ("x", 0.05f, "delay", 0.3f, "time", 0.3f, "easetype", "easeOutBack"));
		iTween.MoveTo (stage2btn.gameObject, iTween.Hash ("x", 0.28f, "delay", 0.4f, "time", 0.3f, "easetype", "easeOutBack"));
		iTween.MoveTo (stage3btn.gameObject, iTween.Hash ("x", 0.515f, "delay", 0.5f, "time", 0.3f, "easetype", "easeOutBack"));
		iTween.MoveTo (stage4btn.gameObject, iTween.Hash ("x", 0.75f, "delay", 0.6f, "time", 0.3f, "easetype", "easeOutBack"));
		iTween.FadeTo (stage1btn.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.8f));
		print (OpponentsClearedNum + " cleared ");
		if (OpponentsClearedNum >= 5) {
			iTween.FadeTo (stage2btn.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.85f));
		} else {
			iTween.FadeTo (stage2btn.gameObject, iTween.Hash ("alpha", 0.05, "time", 0.5f, "delay", 0.85f));
		}
		if (OpponentsClearedNum >= 10) {
			iTween.FadeTo (stage3btn.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.9f));
		} else {
			iTween.FadeTo (stage3btn.gameObject, iTween.Hash ("alpha", 0.05f, "time", 0.5f, "delay", 0.9f));
		}
		if (OpponentsClearedNum >= 15) {
			iTween.FadeTo (stage4btn.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.95f));
		} else {
			iTween.FadeTo (stage4btn.gameObject, iTween.Hash ("alpha", 0.05f, "time", 0.5f, "delay", 0.95f));
		}
		
		// At tutorial step 2 the story pop-up opens, and its OK in Update raises the step to 4.
		if (PlayerPrefs.GetInt (gameEnum.Newuser) == 2) {
			inpopUp = true;
			transparentbg.enabled = true;
			iTween.MoveTo (transparentbg.gameObject, iTween.Hash ("x", -0.05f, "delay", 0f, "time", 0.3f, "easetype", "linear"));
			pop2.enabled = true;
			pop_ok.enabled = true;
		}
			
	}
	/// <summary>
	/// Puts the store into its buy view: the buy tab is dimmed to 0.1 to mark the current view, the
	/// free tab is at full alpha so it can be tapped, and the first 13 items fade in.
	/// </summary>
	private void ShowInapps ()
	{
		print ("show inapp");
		iTween.FadeTo (buycoins_gui.gameObject, iTween.Hash ("alpha", 0.1f, "time", 0));
		iTween.FadeTo (freecoins_gui.gameObject, iTween.Hash ("alpha", 1, "time", 0));
		
		strip_line.enabled = true;
		CoinsBuy_gui.guiTexture.enabled = false;
		Store.InbuyScreen = true;
		buycoinsgui ();
		
		
		
	}
}
