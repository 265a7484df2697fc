using UnityEngine;

namespace Example
{
	/// <summary>
	/// The car choice (DragRacingUpgrade, also loaded as "carSelection"): the car shown, its lock,
	/// and the next, previous, select and back buttons.
	/// </summary>
	public static class CarChoiceScene
	{
		public static void Build ()
		{
			GameObject car = Make.Obj ("car", 0, 0);
			car.AddComponent<MeshRenderer> ();
			Make.Gui ("next_gui", 0.85f, 0.5f, 96, 96);
			Make.Gui ("prev_gui", 0.15f, 0.5f, 96, 96);
			Make.Gui ("select_gui", 0.5f, 0.15f, 192, 64);
			Make.Gui ("back_gui", 0.08f, 0.9f, 96, 64);
			Make.Gui ("lock_gui", 0.5f, 0.5f, 96, 96);
			Make.Obj ("DragRacingUpgrade", 0, 0).AddComponent<DragRacingUpgrade> ().carBody = car;
		}
	}
}
