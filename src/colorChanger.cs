using UnityEngine;

/// <summary>
/// Holds the traffic's driving side for the race.
/// </summary>
public class colorChanger : MonoBehaviour
{
	public static colorChanger mee;
	public int leftHand_Driving;

	void Awake ()
	{
		mee = this;
	}
}
