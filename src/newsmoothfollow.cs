/*
 * Drives a camera that follows the player's vehicle. Awake spawns the vehicle prefab at the
 * Playerpos marker, takes the object named Player as the target and sizes a corner overlay. Each
 * Update chooses a behaviour from camviewvalue and changecamera: easing relCameraPos toward a
 * fixed offset while turning to the player, gliding to the first waypoint, or a damped chase
 * through Cam, which reads the height and static angle fields set just before it. OnGUI draws a
 * minutes:seconds countdown from the static startTime that ResetTimer sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class newsmoothfollow : MonoBehaviour
{
	public Transform Player1;
	public static int totalLoadCount = 0;
	public static bool isnotReset = true;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	private GUITexture drivertex;
	private GameObject truck;
	private string selectedtruck;
	private GameObject playerpos;
	private GUITexture camerapatch;
	private float distance = 5f;
	private float height = 1.5f;
	public float heightDamping = 4f;
	public float rotationDamping = 3f;
	private GUIStyle myStyle = new GUIStyle();
	public string[] loads;
	public static bool showbtns;
	public float smooth1 = 6;
	public float waypointRadius = 0.1f;
	public float speed = 2f;
	public Transform[] waypoints;
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private GameObject guncamera;
	private Texture2D cambackground;
	private bool timerstart;
	private bool timerstop;
	private bool changecamera;
	private float caltime;
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	private int countDownSeconds;
	private string text;
	private float waittime;
	public Font myFont;
	public static float angle;

	private void Awake()
	{
		camerapatch = GameObject.Find("camerapatch").guiTexture;
		camerapatch.texture = Resources.Load("camerapatch") as Texture2D;
		// The inset is sized from screen width alone and divided as integers, so at 1280 pixels
		// wide it is 128 by 85.
		camerapatch.pixelInset = new Rect(0f, 0f, (Screen.width / 10), (Screen.width / 15));
		cambackground = Resources.Load("cambackground") as Texture2D;
		guncamera = GameObject.Find("guncamera");
		targetwaypoint = 0;
		camviewvalue = 3;
		timerstart = true;
		ResetTimer();
		playerpos = GameObject.Find("Playerpos");
		// Nothing in this class assigns selectedtruck before this point, so the vehicle1 prefab is
		// the one loaded.
		if (selectedtruck == null)
		{
			selectedtruck = "vehicle1";
		}

		truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		Player1 = GameObject.Find("Player").transform;
	}

	private IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}

	private IEnumerator waitToRemoveHelp()
	{
		yield return new WaitForSeconds(3f);
	}

	private IEnumerator wait1(float sec)
	{
		yield return new WaitForSeconds(sec);
		showbtns = true;
	}

	private IEnumerator wait1()
	{
		yield return new WaitForSeconds(5f);
		changecamera = false;
	}

	private void Update()
	{
		caltime = Time.fixedTime;
		if (camviewvalue == 1)
		{
			// The x part scales with frame time, about 1.7 at 60 frames per second, and
			// relCameraPos moves under one percent of the way per frame.
			camview1 = new Vector3(100f * Time.deltaTime, 10f, -60f);
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f * Time.deltaTime);
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView = 60f;
		}
		else
		{
			if (changecamera)
			{
				// The glide ends once waypoints[0] is reached: the index becomes 1 and the check
				// below returns to view 3. Each frame covers smooth1 / 4 * deltaTime of the gap.
				if (Vector3.Distance(transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
				{
					targetwaypoint++;
				}

				transform.position = Vector3.Slerp(transform.position, waypoints[targetwaypoint].position, Time.deltaTime * smooth1 / 4);
				SmoothLookAt();
				if (targetwaypoint == 1)
				{
					changecamera = false;
					camviewvalue = 3;
				}
			}
			else
			{
				if (camviewvalue == 4)
				{
					// angle is reset to 176 before each Cam call, so this view sits almost in
					// front of the vehicle looking back at it; the increment after Cam leaves the
					// static at 177 between frames.
					angle = 176f;
					height = 1.5f;
					Cam();
					angle++;
				}
				else
				{
					if (!JControlledCar.stopvehicle)
					{
						height = 3f;
						Cam();
						transform.parent = null;
						camera.fieldOfView = 60f;
					}
				}
			}
		}

		// Five candidates step from the standard offset toward the above position in quarters;
		// ViewingPosCheck accepts the first, so the loop stops at index 0 with newPos set to
		// standardPos.
		Vector3 standardPos = Player1.position + relCameraPos;
		Vector3 abovePos = Player1.position + Vector3.up * relCameraPosMag;
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = standardPos;
		checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
		checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
		checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
		checkPoints[4] = abovePos;
		for (int i = 0; i < checkPoints.Length; i++)
		{
			if (ViewingPosCheck(checkPoints[i]))
			{
				break;
			}
		}
	}

	private bool ViewingPosCheck(Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}

	private void SmoothLookAt()
	{
		Vector3 relPlayerPosition = Player1.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
		// Blends smooth1 * deltaTime of the way each frame, 0.1 at 6 and 60 frames per second, so
		// the turn eases rather than snaps.
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
	}

	private void OnGUI()
	{
		if ((!JControlledCar.gametheme.gameObject.activeInHierarchy && JControlledCar.currentlevel == 1) || !JControlledCar.gametheme.gameObject.activeInHierarchy)
		{
			myStyle.font = myFont;
			myStyle.normal.textColor = Color.yellow;
			myStyle.fontSize = Screen.height / 20;
			float elapsedTime = Time.time - startTime;
			restSeconds = countDownSeconds - elapsedTime;
			if (restSeconds == 60f)
			{
				print("One Minute Left");
			}

			// Rounding up then splitting by 60 turns 75.3 seconds into 01:16; below zero, -5.2
			// gives -5 and the absolute values show 00:05, so the display counts back up.
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			displaySeconds = Math.Abs(roundedRestSeconds % 60);
			displayMinutes = Math.Abs(roundedRestSeconds / 60);
			text = String.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
			GUI.Label(new Rect(Screen.width / 1.2f, Screen.height / 20, Screen.width / 3, Screen.height / 3), text, myStyle);
		}
	}

	public static void ResetTimer()
	{
		startTime = Time.time;
	}

	private void Cam()
	{
		if (!Player1)
		{
			return;
		}

		// Heading is the player's yaw minus angle, so yaw 90 with angle 176 aims at -86; LerpAngle
		// takes the short way round. The camera is then placed distance units back along that
		// damped heading at the damped height.
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		float wantedHeight = Player1.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(Player1);
	}
}
