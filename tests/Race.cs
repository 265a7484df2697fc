using System;

namespace Tests
{
	/// <summary>
	/// How a player gets into and through a race.
	/// </summary>
	static class Race
	{
		/// <summary>
		/// From the title of a fresh game to the game-mode page, closing the first-run popup.
		/// </summary>
		public static void ToGameMode (Play p)
		{
			p.Do ("wait 3", "tap taptocontinue", "wait 2");
			if (p.Shows ("pop1"))
				p.Do ("tap pop_ok");
		}

		/// <summary>
		/// A player past the tutorial (Newuser 4), with these prefs too, on the game-mode page.
		/// </summary>
		public static Play Returning (params object[] prefs)
		{
			object[] all = new object[prefs.Length + 2];
			all [0] = "Newuser";
			all [1] = 4;
			prefs.CopyTo (all, 2);
			Play p = new Play (all);
			ToGameMode (p);
			return p;
		}

		/// <summary>
		/// Past tap-to-continue, revs, and waits for the countdown's go.
		/// </summary>
		public static void Start (Play p)
		{
			p.Do ("tap taptocontinue", "hold acc", "wait 1", "release");
			p.Until (() => (bool)p.Get ("camfollow", "GameStartNow"), 10);
		}

		/// <summary>
		/// Shifts up each time the needle reaches the zone, or a hint pauses the race, until done
		/// holds: by default, until the race page is left.
		/// </summary>
		public static void Drive (Play p, string zone, Func<bool> done = null)
		{
			p.Until (() => {
				if (done != null ? done () : p.Scene != "MainGame")
					return true;
				if (!(bool)p.Get ("multitouch", "falldownNeedle") && ((string)p.Get ("camfollow", "ShiftName") == zone || (bool)p.Get ("SpeedometerDallelix", "stoppedforhelp")))
					p.Do ("tap gearup");
				return false;
			}, 90);
		}
	}
}
