using UnityEngine;
using System.Collections;

/// <summary>
/// Rev needle and shift lights. Before the start the needle follows the revving; in the race it
/// climbs from the restart point that each shift leaves in carControlls.mee.cyvizaCarRpms[0].
/// Its zone names the shift: early before blue, good in blue, perfect in green, late in red.
/// </summary>
public class SpeedometerDallelix : MonoBehaviour
{
	public static SpeedometerDallelix mee;
	public static bool engineStalled;
	public static bool stoppedforhelp;
	public static bool playSoundOnce;

	public GameObject yellowLight, blueLight, greenLight, red1Light, red2Light;
	public bool stopengineStall;

	public float restAngle = 85;
	public float blueAngle = 190, greenAngle = 215, redAngle = 235, maxAngle = 260;
	// Degrees a second.
	public float climbSpeed = 40, fallSpeed = 200, raiseSpeed = 60;
	public float stallWait = 1.5f;

	// Learn-mode hints already shown for blue, green and red.
	bool[] helpShown = new bool[3];
	int[] helpGuiIndex = new int[] { 3, 2, 4 };
	bool inRed;

	void Awake ()
	{
		mee = this;
	}

	void Start ()
	{
		engineStalled = false;
		stoppedforhelp = false;
		playSoundOnce = true;
	}

	void Update ()
	{
		Transform needle = camfollow.mee.Pointerneedle.transform;
		float angle = needle.localEulerAngles.y;
		if (!camfollow.GameStartNow) {
			angle = Mathf.Lerp (angle, restAngle + multitouch.racespeedforNeedle, Time.deltaTime * 5);
		} else if (engineStalled || lvlcomplete.winneris != "none") {
			angle = Mathf.MoveTowards (angle, restAngle, fallSpeed * Time.deltaTime);
		} else if (stoppedforhelp) {
			return;
		} else if (multitouch.falldownNeedle) {
			// The needle never falls below its rest.
			angle = Mathf.MoveTowards (angle, Mathf.Max (carControlls.mee.cyvizaCarRpms [0], restAngle), fallSpeed * Time.deltaTime);
		} else if (multitouch.raiseupNeedle) {
			angle = Mathf.Min (angle + raiseSpeed * Time.deltaTime, maxAngle);
		} else {
			// In top gear there is no shift left, so the needle stays out of the red.
			bool topGear = carControlls.gearNum + 1 >= carControlls.mee.cyvizaCarGears.Length;
			angle = Mathf.Min (angle + climbSpeed * Time.deltaTime, topGear ? redAngle - 1 : maxAngle);
		}
		needle.localEulerAngles = new Vector3 (needle.localEulerAngles.x, angle, needle.localEulerAngles.z);
		if (!camfollow.GameStartNow || engineStalled || lvlcomplete.winneris != "none")
			return;

		int zone = angle < blueAngle ? -1 : angle < greenAngle ? 0 : angle < redAngle ? 1 : 2;
		camfollow.ShiftName = zone == -1 ? "early" : zone == 0 ? "good" : zone == 1 ? "perfect" : "late";
		blueLight.SetActive (zone == 0);
		greenLight.SetActive (zone == 1);
		red1Light.SetActive (zone == 2);
		red2Light.SetActive (angle >= maxAngle);

		if (zone == 1 && playSoundOnce) {
			playSoundOnce = false;
			audio.Play ();
		}
		if (zone >= 0 && multitouch.learnMode && !helpShown [zone]) {
			helpShown [zone] = true;
			stoppedforhelp = true;
			iTween.MoveTo (camfollow.mee.HelpGui [helpGuiIndex [zone]].gameObject, iTween.Hash ("x", 0.5f, "time", 1.0f));
			return;
		}
		if (zone == 2 && !inRed) {
			stopengineStall = false;
			stalledengine ();
		}
		inRed = zone == 2;
	}

	/// <summary>
	/// Stalls the engine after stallWait seconds unless stopengineStall is set meanwhile.
	/// </summary>
	public void stalledengine ()
	{
		StartCoroutine (stallAfterWait ());
	}

	IEnumerator stallAfterWait ()
	{
		yield return new WaitForSeconds (stallWait);
		if (!stopengineStall) {
			engineStalled = true;
		}
	}
}
