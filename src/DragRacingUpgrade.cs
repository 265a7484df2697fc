using UnityEngine;

/// <summary>
/// Car choice: next and previous step through the cars, select takes an owned car (its
/// vehiclebuyed pref is 1) and goes on to the race, or to the game-mode page when no mode is set.
/// </summary>
public class DragRacingUpgrade : MonoBehaviour
{
	public static DragRacingUpgrade mee;
	public static bool carselected = false;
	// Texture resource names of each car's body colour, vinyl and rims, indexed by the car.
	public static string[] VehicleColor = new string[] { "car0_color", "car1_color", "car2_color", "car3_color", "car4_color" };
	public static string[] VehicleVinyl = new string[] { "car0_vinyl", "car1_vinyl", "car2_vinyl", "car3_vinyl", "car4_vinyl" };
	public static string[] VehicleRims = new string[] { "car0_rims", "car1_rims", "car2_rims", "car3_rims", "car4_rims" };

	/// <summary>
	/// The car shown.
	/// </summary>
	public int timesclicked = 0;
	public GameObject carBody;
	GUITexture next_gui, prev_gui, select_gui, back_gui, lock_gui;

	void Awake ()
	{
		mee = this;
	}

	void Start ()
	{
		next_gui = GUIUtils.FindAndFit ("next_gui");
		prev_gui = GUIUtils.FindAndFit ("prev_gui");
		select_gui = GUIUtils.FindAndFit ("select_gui");
		back_gui = GUIUtils.FindAndFit ("back_gui");
		lock_gui = GUIUtils.FindAndFit ("lock_gui");
		showCar ();
	}

	void showCar ()
	{
		carBody.renderer.material.mainTexture = Resources.Load (VehicleColor [timesclicked]) as Texture2D;
		lock_gui.enabled = PlayerPrefs.GetInt (gameEnum.vehiclebuyed [timesclicked]) != 1;
	}

	void Update ()
	{
		if (!Input.GetMouseButtonDown (0))
			return;
		if (next_gui.GetScreenRect ().Contains (Input.mousePosition)) {
			timesclicked = (timesclicked + 1) % VehicleColor.Length;
			showCar ();
		}
		if (prev_gui.GetScreenRect ().Contains (Input.mousePosition)) {
			timesclicked = (timesclicked + VehicleColor.Length - 1) % VehicleColor.Length;
			showCar ();
		}
		if (select_gui.GetScreenRect ().Contains (Input.mousePosition)) {
			if (PlayerPrefs.GetInt (gameEnum.vehiclebuyed [timesclicked]) != 1) {
				print ("car " + timesclicked + " is locked");
				return;
			}
			carselected = true;
			if (DragRaceMenu.GameModeis == "storymode" && DragRaceMenu.tournamentNumber == 0) {
				DragRaceMenu.comingfor = "selecttournment";
				Loading.levelName = "DragRacingMenu";
			} else if (DragRaceMenu.GameModeis != "none") {
				Loading.levelName = "MainGame";
			} else {
				DragRaceMenu.comingfor = "gamemode";
				Loading.levelName = "DragRacingMenu";
			}
			Application.LoadLevel ("loading");
		}
		if (back_gui.GetScreenRect ().Contains (Input.mousePosition)) {
			DragRaceMenu.comingfor = "gamemode";
			Loading.levelName = "DragRacingMenu";
			Application.LoadLevel ("loading");
		}
	}
}
