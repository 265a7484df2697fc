/*
 * Watches the race scene's moving parts during a quick race: track pieces and their path triggers,
 * the traffic pool, the cameras, the waypoint movers, scenery behaviours and touch flags. ToRace
 * reaches MainGame with Newuser 1 unless other prefs are given. Tests then read positions through
 * GameObject.Find and statics through Get, stopping Race.Drive early with done callbacks. At
 * compares positions to one decimal place, and many expected x values come from Piece, a third of
 * the example's finish distance.
 */
using System;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The track pieces and traffic, the cameras and waypoint movers, and the scene behaviours,
	/// watched in a quick race (Newuser 1 needs no car for one).
	/// </summary>
	public class SceneTests
	{
		// The length of each of the three track pieces: their path triggers stand at 0.6 of it.
		const float Piece = Example.RaceScene.FinishX / 3;

		/// <summary>
		/// Prefs that are given replace the Newuser 1 default entirely.
		/// </summary>
		static Play ToRace (params object[] prefs)
		{
			Play p = new Play (prefs.Length > 0 ? prefs : new object[] { "Newuser", 1 });
			Race.ToGameMode (p);
			p.Do ("tap quickrace_gui");
			// The scene switch gets at most 5 seconds.
			p.Until (() => p.Scene == "MainGame", 5);
			return p;
		}

		static float X (Play p, string name)
		{
			return p.Find (name).transform.position.x;
		}

		/// <summary>
		/// Each axis is compared after rounding to one decimal place.
		/// </summary>
		static void At (dynamic go, float x, float y, float z)
		{
			Assert.Equal (x, (float)go.transform.position.x, 1);
			Assert.Equal (y, (float)go.transform.position.y, 1);
			Assert.Equal (z, (float)go.transform.position.z, 1);
		}

		static float Distance (Play p, string a, string b)
		{
			return (float)(p.Find (a).transform.position - p.Find (b).transform.position).magnitude;
		}

		/// <summary>
		/// The count of path triggers passed, which grows by one at each trigger.
		/// </summary>
		static int Tracks (Play p)
		{
			return (int)p.Get ("PathChanger", "TracksCalledtimes");
		}

		[Fact]
		public void PassingPathTriggersPlacesTheOtherCurveAtThePathPiece ()
		{
			Play p = ToRace ();
			Race.Start (p);
			// Drive stops at the first trigger, and the check allows the frames the hero moves
			// between checks: x must be 0.6 × Piece - 5 to + 10.
			Race.Drive (p, "perfect", () => Tracks (p) > 0);
			Assert.InRange (X (p, "Player"), 0.6f * Piece - 5, 0.6f * Piece + 10);
			// Turn0 is in use, so the pick (0 or 1) becomes Turn1, placed at p0.
			At (p.Find ("Turn1"), 0, -0.57f, -20.74515f);
			Race.Drive (p, "perfect", () => Tracks (p) > 1);
			Assert.InRange (X (p, "Player"), 1.6f * Piece - 5, 1.6f * Piece + 10);
			// Turn1 is in use: a pick of 1 wraps to Turn0, placed at p1; Turn2 is never picked.
			At (p.Find ("Turn0"), Piece, -0.57f, -20.74515f);
			At (p.Find ("Turn2"), 2.5f * Piece, -0.57f, -20.74515f);
			Race.Drive (p, "perfect", () => Tracks (p) > 2);
			// Turn0 is in use again: Turn1 goes to p0, and Turn0 stays.
			At (p.Find ("Turn0"), Piece, -0.57f, -20.74515f);
			At (p.Find ("Turn1"), 0, -0.57f, -20.74515f);
		}

		[Fact]
		public void TrackPiecesScrollEachFrameAndTheLooperSendsTheFirstCurveAhead ()
		{
			Play p = ToRace ();
			// 0.2 s moves the looper 10 and both scrolling pieces 20, that is 50 and 100 units a
			// second.
			float looper = X (p, "looper"), track0 = X (p, "scrolltrack0"), track1 = X (p, "scrolltrack1");
			p.Do ("wait 0.2");
			Assert.Equal (looper - 10, X (p, "looper"), 3);
			Assert.Equal (track0 - 20, X (p, "scrolltrack0"), 3);
			Assert.Equal (track1 - 20, X (p, "scrolltrack1"), 3);
			// Once the looper passes 109, Turn0 waits at 0.5 × Piece, and one frame later it is
			// moved ahead to the asserted spot.
			p.Until (() => X (p, "looper") <= 109, 5);
			At (p.Find ("Turn0"), 0.5f * Piece, -0.57f, -20.74515f);
			p.Do ("wait 0.02");
			At (p.Find ("Turn0"), 1338.03f, -0.6f, 30);
		}

		[Fact]
		public void TrafficStartsAfterFiveSecondsEightyAheadOfTheAcceleratingHero ()
		{
			Play p = ToRace ();
			// Eight pooled cars are read through dynamic.
			dynamic cars = p.Find ("traffic").GetComponent ("enemycars").enemyCarsArray;
			// Cars 4..7 start active, so every spawn takes one of 0..3, hidden at the start.
			Func<int> spawned = () => {
				int active = 0;
				for (int i = 0; i < 4; i++)
					active += cars [i].activeSelf ? 1 : 0;
				return active;
			};
			// No car is active by 4.9 s, and the first spawn comes within the next 2 seconds.
			p.Do ("wait 4.9");
			Assert.Equal (0, spawned ());
			p.Until (() => spawned () == 1, 2);
			dynamic car = null;
			for (int i = 0; i < 4; i++)
				if (cars [i].activeSelf)
					car = cars [i];
			// The spawn takes one of four lanes in z and stands 80 ahead of the hero's collider.
			Assert.Contains ((float)car.transform.position.z, new float[] { -5, -1.5f, 1.5f, 5 });
			Assert.Equal (X (p, "ChasisCollider") + 80, (float)car.transform.position.x, 3);
			// The next comes after 0.5 s, or 0.2 s retries later when the pick is in use.
			int frames = 0;
			for (; spawned () < 2 && frames < 500; frames++)
				p.Do ("wait 0.02");
			// At 0.02 s a frame, 0.5 s is 25 frames, and each 0.2 s retry adds 10, so the count
			// must be 25, 35, 45 and so on.
			Assert.True (spawned () == 2 && frames >= 25 && (frames - 25) % 10 == 0, frames + " frames");
		}

		[Fact]
		public void TrafficLeftMoreThanTwentyBehindGoesBackToThePoolAndComesAgain ()
		{
			// was holds each car's state from the last check, and gone marks cars that have been
			// dropped at least once.
			Play p = ToRace ();
			dynamic cars = p.Find ("traffic").GetComponent ("enemycars").enemyCarsArray;
			bool[] was = new bool[8], gone = new bool[8];
			int dropped = 0, reused = 0;
			Race.Start (p);
			Race.Drive (p, "perfect", () => {
				// Sampling stops once the hero passes x 250.
				if (p.Scene != "MainGame" || X (p, "ChasisCollider") > 250)
					return true;
				float hero = X (p, "ChasisCollider");
				for (int i = 0; i < 8; i++) {
					bool active = cars [i].activeSelf;
					float x = cars [i].transform.position.x;
					if (active) {
						// An active car may trail the hero by up to 20 and lead by less than 200.
						Assert.True (x + 20 >= hero && x < hero + 200, "car " + i + " at " + x + ", hero at " + hero);
						// Placed 80 ahead; a shift's tap runs two frames between checks.
						if (!was [i] && gone [i]) {
							Assert.InRange (x - hero, 75, 80.01f);
							reused++;
						}
					} else if (was [i]) {
						dropped++;
						gone [i] = true;
					}
					was [i] = active;
				}
				return false;
			});
			Assert.True (dropped > 0 && reused > 0, dropped + " dropped, " + reused + " reused");
		}

		[Fact]
		public void StartAndChaseCamerasFollowTheHeroAndTheClockCountsFromLoad ()
		{
			Play p = ToRace ();
			// The clock reads 0 at load, and the hero starts at (-20, 0.5, 10).
			Assert.Equal (0, p.Get ("newsmoothfollow", "roundedRestSeconds"));
			At (p.Find ("vehicle1(Clone)"), -20, 0.5f, 10);
			p.Do ("wait 3.4");
			// Before 3.5 s the start camera holds its offset, not the hero's height plus it.
			At (p.Find ("StartCamera"), 0, 3, -10);
			// After 3.4 s the clock reads -3.
			Assert.Equal (-3, p.Get ("newsmoothfollow", "roundedRestSeconds"));
			p.Do ("wait 0.2");
			// From 3.5 s the camera height is the hero's 0.5 plus the offset 3.
			At (p.Find ("StartCamera"), 0, 3.5f, -10);
			Race.Start (p);
			Race.Drive (p, "perfect", () => X (p, "Player") > 40);
			float hero = X (p, "Player");
			At (p.Find ("StartCamera"), hero, 3.5f, -10);
			// Both cameras track the hero's x, the chase camera 5 behind it at z 0.
			At (p.Find ("ChaseCamera"), hero - 5, 3.5f, 0);
		}

		[Fact]
		public void IntroFlightTakesTheRaceCameraByWp0ToCam0AndStopsThere ()
		{
			Play p = ToRace ();
			p.Do ("wait 1");
			// 10 units a second from (-30, 15, -40) toward wp0 (-20, 10, -30).
			At (p.Find ("RaceCamera"), -30 + 20 / 3f, 15 - 10 / 3f, -40 + 20 / 3f);
			p.Until (() => Distance (p, "RaceCamera", "wp0") <= 1, 1);
			p.Do ("wait 3");
			// The mover stops about 1 unit from cam0 and turns itself off.
			Assert.InRange (Distance (p, "RaceCamera", "cam0"), 0.9f, 1.3f);
			Assert.False (p.Find ("RaceCamera").GetComponent ("wpobstacle").enabled);
		}

		[Fact]
		public void FirstTapEndsTheIntroFlight ()
		{
			Play p = ToRace ();
			p.Do ("wait 1");
			Assert.True (p.Find ("RaceCamera").GetComponent ("wpobstacle").enabled);
			p.Do ("tap taptocontinue");
			// The first tap disables the mover at once, with no wait.
			Assert.False (p.Find ("RaceCamera").GetComponent ("wpobstacle").enabled);
		}

		[Fact]
		public void FlyerGoesToAwp1AndBackFacingTheHero ()
		{
			Play p = ToRace ();
			p.Do ("wait 2");
			// After 2 s the flyer is at (20, 20, 0); its greatest x, just under 100, marks the
			// turn back.
			At (p.Find ("flyer"), 20, 20, 0);
			float most = 0;
			p.Until (() => {
				most = Math.Max (most, X (p, "flyer"));
				return X (p, "flyer") < most - 1;
			}, 12);
			Assert.InRange (most, 98.9f, 100);
			dynamic flyer = p.Find ("flyer").transform;
			dynamic look = (p.Find ("Player").transform.position - flyer.position).normalized;
			// forward must match the unit vector to the player to 3 places.
			Assert.Equal ((float)look.x, (float)flyer.forward.x, 3);
			Assert.Equal ((float)look.y, (float)flyer.forward.y, 3);
			Assert.Equal ((float)look.z, (float)flyer.forward.z, 3);
		}

		[Fact]
		public void SceneBehavioursSpinScrollPaintAndEaseTheTrack ()
		{
			Play p = ToRace ();
			dynamic arrow = p.Find ("arrow").renderer.material;
			Assert.Equal ("Self-Illumin/Diffuse", arrow.shader.name);
			Assert.Equal ("arrowtex", arrow.mainTexture.name);
			p.Do ("wait 0.02");
			float spin = p.Find ("windmill").transform.eulerAngles.z;
			float offset = p.Find ("skin").renderer.material.mainTextureOffset.x;
			p.Do ("wait 0.2");
			// A 20-degree turn in 0.2 s is 100 degrees a second; the double modulo keeps the
			// difference in 0 to 360 across a wrap.
			Assert.Equal (20, ((p.Find ("windmill").transform.eulerAngles.z - spin) % 360 + 360) % 360, 2);
			// The texture offset moves 0.2 in 0.2 s, 1 unit a second.
			Assert.Equal (offset + 0.2f, (float)p.Find ("skin").renderer.material.mainTextureOffset.x, 3);
			Assert.True (p.Find ("skin").renderer.enabled);
			p.Do ("wait 5.1");
			// By about 5.3 s the track still sits at z -10; over the next 0.3 s it starts easing,
			// and 5 s later it has settled near -21.
			Assert.Equal (-10, (float)p.Find ("dummytrack").transform.position.z, 3);
			p.Do ("wait 0.3");
			Assert.InRange ((float)p.Find ("dummytrack").transform.position.z, -21, -10.1f);
			p.Do ("wait 5");
			Assert.InRange ((float)p.Find ("dummytrack").transform.position.z, -21, -20.9f);
		}

		[Theory]
		[InlineData ("touchpad", "acc")]
		[InlineData ("Left", "left")]
		[InlineData ("Right", "right")]
		public void TouchOnAControlSetsItsFlagUntilNoFingerIsLeft (string control, string flag)
		{
			Play p = ToRace ();
			// Release leaves only this control's flag set, and the others stay false.
			p.Do ("hold " + control, "wait 0.5", "release");
			foreach (string each in new string[] { "acc", "left", "right" })
				Assert.Equal (each == flag, p.Get ("multipletouch", each));
			p.Do ("wait 0.02");
			// One more frame with no finger clears the flag.
			Assert.Equal (false, p.Get ("multipletouch", flag));
		}

		[Fact]
		public void TapOnPlayLoadsTheCarChoiceAndOtherObjectsDoNot ()
		{
			Play p = ToRace ();
			// Tapping another object leaves MainGame loaded, while the play object's tap loads
			// carSelection.
			p.Do ("tap Left", "wait 0.1");
			Assert.Equal ("MainGame", p.Scene);
			p.Do ("tap play", "wait 0.1");
			Assert.Equal ("carSelection", p.Scene);
		}
	}
}
