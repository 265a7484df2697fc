using UnityEngine;

/// <summary>
/// Race camera: holds the race's shared references, follows CamRef once the intro flight is over,
/// keeps the race clock and plays the engine sounds.
/// </summary>
public class camfollow : MonoBehaviour
{
	public static camfollow mee;

	public AudioClip[] EngineSounds;
	public AudioSource SecondaryAudio, ThirdAudio, cameraAudio;
	public AudioClip go_sound, countdown_sound, bg2_sound, special_sound;
	public Transform[] AllCameras;
	public Transform CamRef;
	public Transform PlayerPosition;
	public GameObject Pointerneedle;
	public GameObject[] humanChar;
	public GameObject[] sparkleHolderr;
	public GameObject LvlComplete_GameObject;
	public GameObject HeroRef, HeroCar, FlowCamera, Incamera, flag, flagcamera;
	public GameObject TaskHolder, speedometer, traillines;
	public GUITexture[] HelpGui;
	public float XAmount;
	/// <summary>
	/// The race clock as "mm:ss".
	/// </summary>
	public string texta = "00:00";

	public static string ShiftName = "early";
	public static bool IntilizetheRace, IntilizetheRaceCheck, GameStartNow, FreeCamera, InHelp;
	public static int helpCount;
	public static float lerpspeed = 1;
	public static bool CamtobeLerp, camMove;
	// The race's length along x, for the position marker HeroRef; the scene sets it to its finish.
	public static float TrackWidth;
	public static int displayMinutes, displaySeconds;
	static float startTime;

	void Awake ()
	{
		mee = this;
	}

	void Start ()
	{
		ShiftName = "early";
		IntilizetheRace = false;
		IntilizetheRaceCheck = false;
		GameStartNow = false;
		InHelp = false;
		helpCount = 0;
		lerpspeed = 1;
		CamtobeLerp = false;
		camMove = false;
		displayMinutes = 0;
		displaySeconds = 0;
	}

	/// <summary>
	/// Starts the race clock.
	/// </summary>
	public static void ResetTimer ()
	{
		startTime = Time.time;
	}

	void Update ()
	{
		if (GameStartNow && lvlcomplete.winneris == "none") {
			int seconds = (int)(Time.time - startTime);
			displayMinutes = seconds / 60;
			displaySeconds = seconds % 60;
			texta = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
		}
		// The intro flight (wpobstacle) moves the camera until the first tap.
		if (!FreeCamera && CamRef != null) {
			Vector3 target = CamRef.position + new Vector3 (XAmount, 0, 0);
			transform.position = Vector3.Lerp (transform.position, target, Time.deltaTime * lerpspeed);
			transform.rotation = Quaternion.Slerp (transform.rotation, CamRef.rotation, Time.deltaTime * lerpspeed);
		}
	}

	public void switchtoSound (GameObject target, int clip, bool loop, float volume)
	{
		target.audio.clip = EngineSounds [clip];
		target.audio.loop = loop;
		target.audio.volume = volume;
		target.audio.Play ();
	}
}
