/*
 * Plays races end to end through Play and Race. Tests reach the start line by quick race or a
 * story stage, shift by the needle zone read from the camfollow static ShiftName, and check
 * payouts, prefs, gear and stall flags and the level-complete page. QuickRace and StoryRace both
 * end after Race.Start, so every test using them carries on past the countdown. Coins reads the
 * float earned during the race, while Pref reads the saved int balance, which is why both appear
 * in the assertions.
 */
using System.Collections.Generic;
using System.Globalization;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The opponent choice, the car choice, the race and the level-complete page.
	/// </summary>
	public class RaceTests
	{
		/// <summary>
		/// The current shift zone; the tests compare it with early, good, perfect and late.
		/// </summary>
		static string Zone (Play p)
		{
			return (string)p.Get ("camfollow", "ShiftName");
		}

		/// <summary>
		/// The unboxing cast needs the static to be a float; race earnings collect here apart from
		/// the saved DTotalCoins.
		/// </summary>
		static float Coins (Play p)
		{
			return (float)p.Get ("DragRaceMenu", "TotalCoins");
		}

		/// <summary>
		/// A quick race past the tutorial's first steps (Newuser 1 needs no car, later steps choose
		/// car 0), on its start line.
		/// </summary>
		static Play QuickRace (int newuser)
		{
			Play p = new Play ("Newuser", newuser);
			Race.ToGameMode (p);
			p.Do ("tap quickrace_gui", "wait 1");
			// Past the tutorial's first step, quick race opens the car choice first, so select_gui
			// takes the shown car on to the race.
			if (p.Scene == "DragRacingUpgrade")
				p.Do ("tap select_gui", "wait 1");
			Race.Start (p);
			return p;
		}

		/// <summary>
		/// Story mode, stage 1, its first opponent not yet beaten, through the car choice.
		/// </summary>
		static Play StoryRace (params object[] prefs)
		{
			// The prefs pass straight to Returning; if any of the taps is refused, the scene
			// assertion fails before the race starts.
			Play p = Race.Returning (prefs);
			p.Do ("tap storymode_gui", "wait 2", "tap stage1btn", "wait 2", "tap opponent1", "wait 2", "tap select_gui", "wait 1");
			Assert.Equal ("MainGame", p.Scene);
			Race.Start (p);
			return p;
		}

		/// <summary>
		/// The scoreboard's hero and opponent Speed, both on the speedometer's scale (130 to 250).
		/// </summary>
		static void SpeedsOnOneScale (Play p)
		{
			// score_value_1 holds the hero's speed and score_value_5 the opponent's; the invariant
			// culture keeps a dot decimal, and a missing text throws in float.Parse.
			foreach (string value in new string[] { "score_value_1", "score_value_5" })
				Assert.InRange (float.Parse (p.Text (value), CultureInfo.InvariantCulture), 130, 250);
		}

		static void ShiftAt (Play p, string zone)
		{
			// Waits for the zone with the needle not falling back from a shift, so one tap makes
			// one graded shift; Until fails after its default 60 seconds.
			p.Until (() => Zone (p) == zone && !(bool)p.Get ("multitouch", "falldownNeedle"));
			p.Do ("tap gearup");
		}

		[Fact]
		public void OpponentChoiceShowsClearedNextAndLockedAndStartsTheRace ()
		{
			// Two beaten opponents: number 2 shows cleared, 3 next, 4 locked, and the stage boss
			// locked.
			Play p = Race.Returning ("UnlockedLevels", 2);
			p.Do ("tap storymode_gui", "wait 2", "tap stage1btn", "wait 2");
			Assert.True (p.Shows ("opponent2(cleared)") && p.Shows ("opponent3(next)") && p.Shows ("opponent4(locked)") && p.Shows ("stage1btnboss(locked)"));
			// A locked opponent's tap is refused, and the scene stays on the opponent choice.
			p.Do ("tap opponent4", "wait 2");
			Assert.Equal ("DragRaceSelectRacer", p.Scene);
			p.Do ("tap opponent3", "wait 2");
			Assert.Equal ("DragRacingUpgrade", p.Scene);
			p.Do ("tap select_gui", "wait 1");
			Assert.Equal ("MainGame", p.Scene);
			// Opponent numbers are zero-based, so the third opponent is 2.
			Assert.Equal (2, p.Get ("multiGuiholder_cyviza", "currentOpponentNumber"));
			Assert.Equal (1, p.Get ("AllPaths", "trackIndex"));
		}

		/// <summary>
		/// A page of -1 marks routes that leave the menu scene, where the bgNum check is skipped.
		/// </summary>
		[Theory]
		[InlineData ("home_gui", "DragRacingMenu", 4, "stage1btn")]
		[InlineData ("settings_gui", "DragRacingMenu", 1, "promo_btn")]
		[InlineData ("store_gui", "DragRacingMenu", 2, "pack1")]
		[InlineData ("upgrade_gui", "DragRacingUpgrade", -1, "select_gui")]
		[InlineData ("play_gui", "DragRacingUpgrade", -1, "select_gui")]
		public void OpponentChoiceButtonsRoute (string button, string scene, int page, string shown)
		{
			Play p = Race.Returning ();
			p.Do ("tap storymode_gui", "wait 2", "tap stage1btn", "wait 2", "tap " + button, "wait 3");
			Assert.Equal (scene, p.Scene);
			if (page >= 0)
				Assert.Equal (page, p.Get ("BgTextures", "bgNum"));
			Assert.True (p.Shows (shown));
		}

		[Fact]
		public void CarChoiceTakesAnOwnedCarForTheRaceAndRefusesAnother ()
		{
			// vehiclebuyed2 owns car 2, so the first next shows locked car 1 and its select is
			// refused, while the second next reaches car 2.
			Play p = Race.Returning ("vehiclebuyed2", 1);
			p.Do ("tap quickrace_gui", "wait 1", "tap next_gui");
			Assert.True (p.Shows ("lock_gui"));
			p.Do ("tap select_gui", "wait 1");
			Assert.Equal ("DragRacingUpgrade", p.Scene);
			p.Do ("tap next_gui");
			Assert.False (p.Shows ("lock_gui"));
			p.Do ("tap select_gui", "wait 1");
			Assert.Equal ("MainGame", p.Scene);
			// The texture names on the body, front-left rim and vinyl prove car 2's look was put
			// on the spawned car.
			Assert.Equal ("car2_color", p.Find ("Carbody").renderer.material.mainTexture.name);
			Assert.Equal ("car2_rims", p.Find ("wheelFL").renderer.material.mainTexture.name);
			Assert.Equal ("car2_vinyl", p.Find ("vinyl").renderer.material.mainTexture.name);
		}

		/// <summary>
		/// wait 0 chooses no mode and leaves page 3; the story tap reaches page 4 but picks no
		/// stage; either way the chosen car sends the player back to that page.
		/// </summary>
		[Theory]
		[InlineData ("wait 0", 3)]
		[InlineData ("tap storymode_gui", 4)]
		public void CarChosenWithoutAGameModeOrStageGoesBackToChooseIt (string mode, int page)
		{
			Play p = Race.Returning ("allCarsBuyed", "true");
			// allCarsBuyed makes whichever car prev lands on selectable.
			p.Do (mode, "wait 2", "tap upgrade_gui", "wait 1", "tap prev_gui", "tap select_gui", "wait 3");
			Assert.Equal ("DragRacingMenu", p.Scene);
			Assert.Equal (page, p.Get ("BgTextures", "bgNum"));
			Assert.True ((bool)p.Get ("DragRacingUpgrade", "carselected"));
		}

		[Fact]
		public void NewPlayersPracticeRaceRunsFromTapToContinueToTheLevelCompletePage ()
		{
			Play p = new Play ();
			Race.ToGameMode (p);
			p.Do ("tap practice_gui", "wait 1");
			string[] countdown = { "png3", "png2", "png1", "pngGo" };
			// The method group p.Shows acts as the predicate, so this fails if any countdown image
			// shows before the tap.
			Assert.DoesNotContain (countdown, p.Shows);
			// The order in which the countdown's numbers first show, from the rev until the race starts.
			List<string> seen = new List<string> ();
			// Records each countdown image the first time it shows and returns the go flag, so
			// Until can stop at the start.
			bool Look () {
				foreach (string png in countdown)
					if (!seen.Contains (png) && p.Shows (png))
						seen.Add (png);
				return (bool)p.Get ("camfollow", "GameStartNow");
			}
			p.Do ("tap taptocontinue", "hold acc");
			// Fifty frames of 0.02 s make one second of revving, after which the needle must stand
			// past 200 degrees.
			for (int frame = 0; frame < 50; frame++) {
				Look ();
				p.Do ("wait 0.02");
			}
			Assert.True (p.Find ("needle").transform.localEulerAngles.y > 200);
			p.Do ("release");
			p.Until (Look, 5);
			Assert.Equal (countdown, seen);
			p.Do ("wait 0.5");
			Assert.True (int.Parse (p.Text ("speedtext")) > 0);
			Race.Drive (p, "perfect");
			SpeedsOnOneScale (p);
			Assert.Equal ("Hero", p.Get ("lvlcomplete", "winneris"));
			// Drive shifts on perfect, but the learn-mode hint forces one shift in good: 1 × 100 +
			// 3 × 200 = 700.
			Assert.Equal (1 * 100 + 3 * 200, Coins (p));
			Assert.Equal ("DragRacingLevelComplete", p.Scene);
			Assert.True (p.Shows ("youwon"));
			// The tutorial's first step: its popup on this page.
			Assert.Equal (1, p.Pref ("Newuser"));
			p.Do ("wait 2");
			// The tutorial popup follows 2 seconds after the page opens.
			Assert.True (p.Shows ("popUp1"));
		}

		[Fact]
		public void LearnModeHintPausesTheRaceUntilTheShift ()
		{
			Play p = new Play ();
			Race.ToGameMode (p);
			p.Do ("tap practice_gui", "wait 1");
			Race.Start (p);
			p.Until (() => Zone (p) == "good");
			// The 2 seconds let the hint's pause set in after the needle reaches good.
			p.Do ("wait 2");
			Assert.True ((bool)p.Get ("SpeedometerDallelix", "stoppedforhelp"));
			Assert.True (p.Shows ("help3"));
			float x = p.Find ("Player").transform.position.x;
			p.Do ("wait 1");
			// Only the wheels' push of one frame moves it: a crawl beside its speed.
			Assert.InRange (p.Find ("Player").transform.position.x, x, x + 5);
			// The shift ends the pause, and 1.5 s lets the car pull away from x.
			p.Do ("tap gearup", "wait 1.5");
			Assert.False ((bool)p.Get ("SpeedometerDallelix", "stoppedforhelp"));
			Assert.False (p.Shows ("help3"));
			Assert.True (p.Find ("Player").transform.position.x > x);
		}

		[Fact]
		public void ShiftsAreGradedByTheNeedleZoneAndGoodAndPerfectPay ()
		{
			// Newuser 1 races with no car choice and no stall, so every zone can be tried without
			// ending the race.
			Play p = QuickRace (1);
			ShiftAt (p, "early");
			// An early shift pays 0 and lights yellow; good adds 100 and perfect 200, giving 100
			// and then 300.
			Assert.Equal (0, Coins (p));
			Assert.True (p.Shows ("yellowlight"));
			ShiftAt (p, "good");
			Assert.Equal (100, Coins (p));
			ShiftAt (p, "perfect");
			Assert.Equal (300, Coins (p));
			Assert.Equal (3, p.Get ("carControlls", "gearNum"));
			// gearNum is zero-based, so gear index 3 shows as 4.
			Assert.Equal ("4", p.Text ("geartext"));
			p.Do ("wait 1", "tap geardown");
			Assert.Equal (2, p.Get ("carControlls", "gearNum"));
			// Shifting down pays nothing.
			Assert.Equal (300, Coins (p));
			p.Do ("wait 2.5");
			// After 2.5 s in gear index 2, the shown speed equals that gear's entry in the car's
			// speed table, turned into text by concatenation.
			Assert.Equal ("" + ((dynamic)p.Get ("carControlls", "mee")).cyvizaCarSpeed [2], p.Text ("speedtext"));
			// A finger that slides off the gear button before it lifts still lets the next tap shift.
			p.Do ("hold gearup", "release heroref", "tap gearup");
			// Going from 2 to 4 means two shifts were counted across the held press and the later
			// tap.
			Assert.Equal (4, p.Get ("carControlls", "gearNum"));
		}

		[Fact]
		public void ThreeEarlyShiftsStallTheEngineOnlyPastTheTutorial ()
		{
			// Newuser 4 is past the tutorial: three early shifts stall the engine, and 4 s later
			// the level-complete page shows enginestalled.
			Play p = QuickRace (4);
			for (int i = 0; i < 3; i++)
				ShiftAt (p, "early");
			p.Do ("wait 2");
			Assert.True ((bool)p.Get ("SpeedometerDallelix", "engineStalled"));
			p.Do ("wait 4");
			Assert.Equal ("DragRacingLevelComplete", p.Scene);
			Assert.True (p.Shows ("enginestalled"));
			// The same three early shifts at Newuser 1 leave the engine running.
			p = QuickRace (1);
			for (int i = 0; i < 3; i++)
				ShiftAt (p, "early");
			p.Do ("wait 2");
			Assert.False ((bool)p.Get ("SpeedometerDallelix", "engineStalled"));
		}

		[Fact]
		public void NeedleHeldInTheRedStallsUnlessShiftedLate ()
		{
			Play p = QuickRace (1);
			// A shift made in late does not stall the engine; only the needle left in the red for
			// 2 s does.
			ShiftAt (p, "late");
			p.Do ("wait 1");
			Assert.False ((bool)p.Get ("SpeedometerDallelix", "engineStalled"));
			p.Until (() => Zone (p) == "late");
			Assert.True (p.Shows ("red1light"));
			p.Do ("wait 2");
			Assert.True ((bool)p.Get ("SpeedometerDallelix", "engineStalled"));
		}

		[Fact]
		public void StoryWinPaysTheRewardAndUnlocksTheNextOpponentOnce ()
		{
			// The saved balance ends at 50 seeded + 4 perfect shifts at 200 + the $2000 reward =
			// 2850, shown on the labels; the race's own 800 is score_value_3.
			Play p = StoryRace ("DTotalCoins", 50);
			Race.Drive (p, "perfect");
			Assert.Equal ("Hero", p.Get ("lvlcomplete", "winneris"));
			Assert.Equal (1, p.Pref ("UnlockedLevels"));
			Assert.Equal (50 + 4 * 200 + 2000, p.Pref ("DTotalCoins"));
			Assert.Equal ("Reward $2000", p.Text ("score_label_4"));
			Assert.Equal ("$2850", p.Text ("score_label_5"));
			Assert.Equal ("$800", p.Text ("score_value_3"));
			SpeedsOnOneScale (p);
			p.Do ("wait 2", "tap fshare");
			Assert.Contains ("ad for page LEVELCOMPLETE", p.Log.ToString ());
			// The trailing newline checks that the share line ends there.
			Assert.Contains ("GameConfigs2015: share the game\n", p.Log.ToString ());
			p.Do ("tap play_gui", "wait 2");
			Assert.Equal ("DragRaceSelectRacer", p.Scene);
			// Opponent 1 is already beaten at 3, so winning again leaves UnlockedLevels at 3.
			p = StoryRace ("UnlockedLevels", 3);
			Race.Drive (p, "perfect");
			Assert.Equal (3, p.Pref ("UnlockedLevels"));
		}

		/// <summary>
		/// Each stage has five opponents with the boss last, so beating the boss at 4 cleared opens
		/// stage 2, while at 19 the last stage's boss leads to 20 and next stays 4.
		/// </summary>
		[Theory]
		[InlineData (4, 1, 2)]
		[InlineData (19, 4, 4)]
		public void BeatingAStageBossShowsTheStageClearedPopupThenPlayOpensTheNextStage (int cleared, int stage, int next)
		{
			Play p = Race.Returning ("UnlockedLevels", cleared);
			p.Do ("tap storymode_gui", "wait 2", "tap stage" + stage + "btn", "wait 2");
			Assert.True (p.Shows ("stage" + stage + "btnboss(next)"));
			p.Do ("tap stage" + stage + "btnboss", "wait 2", "tap select_gui", "wait 1");
			Race.Start (p);
			Race.Drive (p, "perfect");
			Assert.Equal (cleared + 1, p.Pref ("UnlockedLevels"));
			// The stage-cleared popup shows on the opponent choice once play and an opponent are
			// tapped.
			p.Do ("tap play_gui", "wait 2", "tap opponent1", "wait 1");
			Assert.Equal ("DragRaceSelectRacer", p.Scene);
			Assert.True (p.Shows ("popUp1"));
			p.Do ("tap ok_gui", "wait 2");
			Assert.False (p.Shows ("popUp1"));
			Assert.Equal (4, p.Get ("BgTextures", "bgNum"));
			// Only the scene and the stage button are checked after this route, along with an
			// exception-free log.
			p.Do ("tap stage" + next + "btn", "wait 2", "tap boss_picture", "tap play_gui", "wait 2");
			Assert.Equal ("DragRaceSelectRacer", p.Scene);
			Assert.True (p.Shows ("stage" + next + "btn"));
			Assert.DoesNotContain ("Exception", p.Log.ToString ());
		}

		[Fact]
		public void AfterAClearedStageAnOpponentTapStillStartsTheRace ()
		{
			// Dotted keys set statics as an earlier scene would leave them; with carselected
			// already true, the opponent tap skips the car choice.
			Play p = Race.Returning ("UnlockedLevels", 5, "DragRaceMenu.StagesCleared", 1, "selectOpponent.IsStageCleared", true, "DragRacingUpgrade.carselected", true);
			p.Do ("tap storymode_gui", "wait 2", "tap stage2btn", "wait 2", "tap opponent1", "wait 2");
			Assert.Equal ("MainGame", p.Scene);
			// Zero-based across stages of five: stage 2, opponent 1 is (2 - 1) × 5 + 0 = 5.
			Assert.Equal (5, p.Get ("multiGuiholder_cyviza", "currentOpponentNumber"));
		}

		[Fact]
		public void OpponentFirstOverTheLineWinsAndASecondStoryLossOffersTheUpgrade ()
		{
			Play p = StoryRace ();
			// Shifting only in late lets the opponent finish first: no unlock, and the reward text
			// still shows.
			Race.Drive (p, "late");
			Assert.Equal ("Opponent", p.Get ("lvlcomplete", "winneris"));
			Assert.Equal (0, p.Pref ("UnlockedLevels"));
			Assert.True (p.Shows ("youlost"));
			Assert.Equal ("Reward $2000", p.Text ("score_label_10"));
			SpeedsOnOneScale (p);
			p.Do ("wait 2");
			Assert.Contains ("ad for page LEVELFAIL", p.Log.ToString ());
			Assert.False (p.Shows ("popUp2"));
			// The first story loss shows no popUp2; the second loss shows it with buyGui.
			p.Do ("tap play_gui", "wait 2", "tap opponent1", "wait 2");
			Assert.Equal ("MainGame", p.Scene);
			Race.Start (p);
			Race.Drive (p, "late");
			p.Do ("wait 2");
			Assert.True (p.Shows ("popUp2") && p.Shows ("buyGui"));
			// While the popup shows, home does not leave the page, but buyGui opens the upgrade
			// scene.
			p.Do ("tap home_gui", "wait 1");
			Assert.Equal ("DragRacingLevelComplete", p.Scene);
			p.Do ("tap buyGui", "wait 1");
			Assert.Equal ("DragRacingUpgrade", p.Scene);
		}

		[Theory]
		[InlineData ("home_gui", 0, "title_bg")]
		[InlineData ("store_gui", 2, "pack1")]
		[InlineData ("add_coins", 2, "pack1")]
		[InlineData ("play_gui", 3, "practice_gui")]
		public void LevelCompleteButtonsRoute (string button, int page, string shown)
		{
			// Newuser 4 skips the tutorial popups, so each button's route is the only thing that
			// changes the page.
			Play p = QuickRace (4);
			Race.Drive (p, "perfect");
			p.Do ("tap " + button, "wait 3");
			Assert.Equal ("DragRacingMenu", p.Scene);
			Assert.Equal (page, p.Get ("BgTextures", "bgNum"));
			Assert.True (p.Shows (shown));
		}
	}
}
