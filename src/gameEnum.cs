using UnityEngine;

/// <summary>
/// PlayerPrefs key names shared by the menus, the store and the race.
/// </summary>
public class gameEnum
{
	public static string Newuser = "Newuser";
	public static string DTotalCoins = "DTotalCoins";
	public static string UnlockedLevels = "UnlockedLevels";
	public static string allCarsBuyed = "allCarsBuyed";
	// One key per car of the car choice, in its order.
	public static string[] vehiclebuyed = new string[] {
		"vehiclebuyed0",
		"vehiclebuyed1",
		"vehiclebuyed2",
		"vehiclebuyed3",
		"vehiclebuyed4"
	};
	public static string Pack1 = "Pack1";
	public static string Pack2 = "Pack2";
	public static string Pack3 = "Pack3";
	public static string Pack4 = "Pack4";
	public static string likedFree = "likedFree";
	public static string sharefree = "sharefree";
	public static string downloadfree = "downloadfree";
	public static string promoentered = "promoentered";
}
