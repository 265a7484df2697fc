using UnityEngine;

/// <summary>
/// The race's theme object and state read by the chase camera, which draws its clock while the
/// theme object is not active.
/// </summary>
public class JControlledCar : MonoBehaviour
{
	public static bool stopvehicle;
	public static GameObject gametheme;
	public static int currentlevel;
	public GameObject theme;

	void Awake ()
	{
		gametheme = theme;
	}
}
