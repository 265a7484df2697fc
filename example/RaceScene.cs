/*
 * Builds the race scene: it makes plain GameObjects at world positions and wires them into the
 * race scripts' public fields. Build first makes the hero car with its child parts and wheels,
 * then the opponent, then the finish, camera and path triggers spread over FinishX. After those
 * come the race GUI and speedometer, then the race camera with its camera points and touch
 * targets, and last the extra cameras, traffic and scene objects. Solid, Box and Body are helpers
 * that Build calls in order: each Box or Body goes on an object that Solid has just placed.
 */
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The MainGame scene: the hero car races the opponent along +x to the finish trigger at
	/// FinishX, watched by the race camera (camfollow, multitouch, wpobstacle), with the race's GUI,
	/// track pieces, traffic, and the scripts that no other scene names.
	/// </summary>
	public static class RaceScene
	{
		// A race of about seventeen seconds at the speedometer's speeds (130 to 250 units a second).
		public const float FinishX = 3450;

		/// <summary>
		/// Make.Obj first places the object at (0, 0) and attaches the parent. The position is then
		/// overwritten in world space, so a child lands exactly on the given world point whatever
		/// its parent's transform is.
		/// </summary>
		static GameObject Solid (string name, Vector3 position, Transform parent = null)
		{
			GameObject go = Make.Obj (name, 0, 0, parent);
			go.transform.position = position;
			return go;
		}

		/// <summary>
		/// The size is in the object's local axes. Callers pass true for the finish, camera, path
		/// and die boxes, and false for the chassis, the opponent, the ground and the camera's
		/// touch targets.
		/// </summary>
		static BoxCollider Box (GameObject go, Vector3 size, bool trigger)
		{
			BoxCollider box = go.AddComponent<BoxCollider> ();
			box.size = size;
			box.isTrigger = trigger;
			return box;
		}

		static Rigidbody Body (GameObject go, float mass, float drag)
		{
			Rigidbody body = go.AddComponent<Rigidbody> ();
			body.mass = mass;
			body.drag = drag;
			// The road holds the cars up; there is no ground contact in the stand-in.
			body.constraints = RigidbodyConstraints.FreezePositionY;
			return body;
		}

		/// <summary>
		/// One of the speedometer's lamps: a 32-pixel GUITexture on the row at y 0.85. The callers
		/// space the lamps 0.08 apart, from x 0.34 to 0.66. It starts inactive.
		/// </summary>
		static GameObject Light (string name, float x)
		{
			GameObject go = Make.Gui (name, x, 0.85f, 32, 32).gameObject;
			go.SetActive (false);
			return go;
		}

		/// <summary>
		/// The box sits at z 2, between the hero's lane (z 0) and the opponent's lane (z 4). With a
		/// depth of 10 it spans z -3 to 7, so both cars pass through it.
		/// </summary>
		static GameObject Trigger (string name, float x, Vector3 size)
		{
			GameObject go = Solid (name, new Vector3 (x, 0.5f, 2));
			Box (go, size, true);
			go.AddComponent<lvlcomplete> ();
			return go;
		}

		public static void Build ()
		{
			// The hero car, facing +x.
			GameObject hero = Solid ("Player", new Vector3 (0, 0.5f, 0));
			// A 90-degree turn about y points the local +z axis along world +x, the race
			// direction.
			hero.transform.rotation = Quaternion.Euler (0, 90, 0);
			// Light enough that the wheels' torque (RefCarSpeed) is its speed against the drag.
			Body (hero, 8.7f, 0.9f);
			hero.AddComponent<AudioSource> ();
			// The chassis box is 4 long on local z. Because the hero is turned, that length lies
			// along world x. This gives the same 4 by 2 footprint as the unrotated opponent's (4,
			// 1.5, 2) box.
			GameObject chassis = Solid ("ChasisCollider", hero.transform.position, hero.transform);
			chassis.tag = "Player";
			Box (chassis, new Vector3 (2, 1.5f, 4), false);
			GameObject body = Solid ("Carbody", hero.transform.position, hero.transform);
			body.AddComponent<MeshRenderer> ();
			GameObject vinyl = Solid ("vinyl", hero.transform.position, hero.transform);
			vinyl.tag = "Vinyls";
			vinyl.AddComponent<MeshRenderer> ();
			GameObject animater = Solid ("caranimater", hero.transform.position, hero.transform);
			animater.AddComponent<Animation> ();
			GameObject playerPosition = Solid ("PlayerPosition", hero.transform.position, hero.transform);
			playerPosition.AddComponent<AudioSource> ();
			string[] wheelNames = { "wheelFL", "wheelFR", "wheelRL", "wheelRR" };
			GameObject[] wheels = new GameObject[4];
			WheelCollider[] wheelColliders = new WheelCollider[4];
			for (int i = 0; i < 4; i++) {
				// The offsets are world offsets. The first two wheels (FL, FR) sit 1.5 ahead in
				// +x, and even indices sit at z -0.9. The array order FL, FR, RL, RR matches both
				// the names and the four assignments below.
				wheels [i] = Solid (wheelNames [i], hero.transform.position + new Vector3 (i < 2 ? 1.5f : -1.5f, -0.3f, i % 2 == 0 ? -0.9f : 0.9f), hero.transform);
				wheels [i].tag = "Tyres";
				wheels [i].AddComponent<MeshRenderer> ();
				wheelColliders [i] = wheels [i].AddComponent<WheelCollider> ();
			}
			// This trigger sits 1.2 above the car's centre and carries lvlcomplete, like the
			// finish trigger.
			GameObject heroDie = Solid ("herodie", hero.transform.position + new Vector3 (0, 1.2f, 0), hero.transform);
			Box (heroDie, new Vector3 (1, 0.2f, 1), true);
			heroDie.AddComponent<lvlcomplete> ();
			GameObject carCam = Solid ("CarCam", hero.transform.position, hero.transform);
			GameObject booster = Solid ("boostereffect", hero.transform.position, hero.transform);

			carControlls car = hero.AddComponent<carControlls> ();
			car.Carbody = body;
			car.wheelFLTrans = wheels [0];
			car.wheelFRTrans = wheels [1];
			car.wheelRLTrans = wheels [2];
			car.WheelRRTrans = wheels [3];
			car.wcollider = wheelColliders;
			car.caranimater = animater;
			car.CarCam_obj = carCam;
			car.boostereffect = booster;
			car.normalSpeed = 130;
			car.StartSpeed = 130;
			// There is one rpm entry, and five gear ratios paired by index with five speeds. Gear
			// 1 is 130, which is the same value as normalSpeed and StartSpeed.
			car.cyvizaCarRpms = new float[] { 85 };
			car.cyvizaCarGears = new float[] { 0.5f, 1, 1.5f, 2, 2.5f };
			car.cyvizaCarSpeed = new float[] { 130, 160, 190, 220, 250 };

			// The opponent, on the next lane.
			GameObject opponent = Solid ("Opponent", new Vector3 (0, 0.5f, 4));
			opponent.tag = "Theif";
			Box (opponent, new Vector3 (4, 1.5f, 2), false);
			// The opponent gets mass 100 and no drag, against the hero's 8.7 and 0.9.
			Body (opponent, 100, 0);
			EnemyAi ai = opponent.AddComponent<EnemyAi> ();
			// There are five speeds, one per gear. The top speed is 225, below the hero's 250.
			ai.gearSpeeds = new float[] { 130, 140, 170, 205, 225 };
			ai.acceleration = 115;
			opponent.AddComponent<opponentGearBox> ();
			GameObject enemyDie = Solid ("enemydie", opponent.transform.position + new Vector3 (0, 1.2f, 0), opponent.transform);
			enemyDie.tag = "Theif";
			Box (enemyDie, new Vector3 (1, 0.2f, 1), true);
			enemyDie.AddComponent<lvlcomplete> ();

			// Track: the finish, a camera trigger, the ground, and the pieces PathChanger swaps. The
			// triggers are longer than a frame's travel at top speed (5 units), so no car skips one.
			GameObject finish = Trigger ("LevelComplete", FinishX, new Vector3 (10, 4, 10));
			Trigger ("CamTrigger", FinishX / 2, new Vector3 (10, 4, 10));
			GameObject ground = Solid ("ground", new Vector3 (0, -5, 0));
			ground.tag = "ground";
			// The box is centred on x 0 and is 13800 long, so it reaches from -6900 to 6900. That
			// covers the whole race, from 0 to 3450, with track to spare past the finish.
			Box (ground, new Vector3 (4 * FinishX, 1, 50), false);
			GameObject track = Solid ("track", Vector3.zero);
			GameObject[] pieces = new GameObject[3], triggers = new GameObject[3], curves = new GameObject[3];
			// Each piece is 1150 long. Pieces start at x 0, 1150 and 2300, and turns sit at 575,
			// 1725 and 2875. Path triggers sit 60% into each piece, at 690, 1840 and 2990. Their
			// depth of 6 spans z -3 to 3, so only the hero's lane crosses them. The three arrays
			// share indices, so index i names one segment in each.
			float piece = FinishX / 3;
			for (int i = 0; i < 3; i++) {
				pieces [i] = Solid ("p" + i, new Vector3 (i * piece, -0.57f, 0), track.transform);
				curves [i] = Solid ("Turn" + i, new Vector3 ((i + 0.5f) * piece, -0.57f, -20.74515f));
				triggers [i] = Solid ("PathTrigger" + i, new Vector3 ((i + 0.6f) * piece, 0.5f, 0), track.transform);
				Box (triggers [i], new Vector3 (10, 4, 6), true);
				triggers [i].AddComponent<PathChanger> ();
			}
			// This point is the same as cam0's position below, (-8, 5, -12).
			GameObject cameraRef = Solid ("camerreffffarjun", new Vector3 (-8, 5, -12));

			// Race GUI.
			GameObject taskHolder = Make.Obj ("TaskHolder", 0, -1);
			taskHolder.SetActive (false);
			Make.Text ("task", 0.5f, -0.1f, taskHolder.transform).text = "WIN THE RACE";
			Make.Gui ("acc", 0.12f, 0.15f, 128, 96);
			GUITexture gearUp = Make.Gui ("gearup", 0.88f, 0.35f, 96, 96);
			GUITexture gearDown = Make.Gui ("geardown", 0.88f, 0.12f, 96, 64);
			GameObject arrows = Make.Obj ("arrow_control", 0, 0);
			GUITexture left = Make.Gui ("left_arrow", 0.6f, 0.1f, 64, 64, arrows.transform);
			GUITexture right = Make.Gui ("right_arrow", 0.72f, 0.1f, 64, 64, arrows.transform);
			// Transparent until the countdown fades each in.
			foreach (string png in new string[] { "png1", "png2", "png3", "pngGo" })
				Make.Gui (png, 0.5f, 0.6f, 128, 128).color = new Color (0.5f, 0.5f, 0.5f, 0);
			GUITexture tapToContinue = Make.Gui ("taptocontinue", 0.5f, 0.3f, 256, 64);
			// These start off screen: the cover below it and the help panels to its left, with the
			// shift label placed at x 5.
			Make.Gui ("transparentBg", 0.5f, -2, 800, 480);
			GUITexture[] help = new GUITexture[5];
			for (int i = 0; i < 5; i++)
				help [i] = Make.Gui ("help" + i, -2, 0.55f, 256, 128);
			GUITexture shiftLabel = Make.Gui ("shiftlabel", 5, 0.7f, 128, 64);
			GUIText speedText = Make.Text ("speedtext", 0.45f, 0.2f);
			GUIText gearText = Make.Text ("geartext", 0.55f, 0.2f);
			GUITexture heroRef = Make.Gui ("heroref", 0.21f, 0.95f, 16, 16);
			Make.Gui ("settings_bg", 0.5f, 0.97f, 128, 16).gameObject.AddComponent<DragRaceSettings> ();

			GameObject speedometer = Make.Obj ("speedometer", 0.5f, 0.1f);
			GameObject needle = Make.Obj ("needle", 0.5f, 0.1f, speedometer.transform);
			// The needle's starting angle about y is 85 degrees.
			needle.transform.localEulerAngles = new Vector3 (0, 85, 0);
			SpeedometerDallelix meter = speedometer.AddComponent<SpeedometerDallelix> ();
			speedometer.AddComponent<AudioSource> ().clip = Make.Clip ("shiftlight");
			meter.yellowLight = Light ("yellowlight", 0.34f);
			meter.blueLight = Light ("bluelight", 0.42f);
			meter.greenLight = Light ("greenlight", 0.5f);
			meter.red1Light = Light ("red1light", 0.58f);
			meter.red2Light = Light ("red2light", 0.66f);
			// The speedometer starts inactive, and so do its five lamps, which Light deactivated.
			speedometer.SetActive (false);

			shiftholder shifts = Make.Obj ("shiftholder", 0, 0).AddComponent<shiftholder> ();
			shifts.shiftholders = shiftLabel.gameObject;
			// The four textures come in the order early, good, perfect, late.
			shifts.shiftss = Make.Textures ("early", "good", "perfect", "late");

			// The race camera, its intro flight and the colliders its rays find.
			GameObject raceCamera = Solid ("RaceCamera", new Vector3 (-30, 15, -40));
			raceCamera.tag = "MainCamera";
			raceCamera.AddComponent<Camera> ();
			AudioSource cameraAudio = raceCamera.AddComponent<AudioSource> ();
			// The points run along x from -8 to -1 in steps of 0.5, at height 5 and z -12, each
			// turned to face the hero's start.
			Transform[] cameras = new Transform[15];
			for (int i = 0; i < cameras.Length; i++) {
				cameras [i] = Solid ("cam" + i, new Vector3 (-8 + i * 0.5f, 5, -12)).transform;
				cameras [i].LookAt (hero.transform);
			}
			cameras [0].gameObject.AddComponent<AudioSource> ();
			camfollow follow = raceCamera.AddComponent<camfollow> ();
			// This is assigned on the type, not on the instance, so every camfollow reads this
			// value.
			camfollow.TrackWidth = FinishX;
			follow.EngineSounds = Make.Clips ("engine", 16);
			follow.SecondaryAudio = Make.Obj ("SecondaryAudio", 0, 0).AddComponent<AudioSource> ();
			follow.ThirdAudio = Make.Obj ("ThirdAudio", 0, 0).AddComponent<AudioSource> ();
			follow.cameraAudio = cameraAudio;
			follow.go_sound = Make.Clip ("go");
			follow.countdown_sound = Make.Clip ("countdown");
			follow.bg2_sound = Make.Clip ("bg2");
			follow.special_sound = Make.Clip ("special");
			follow.AllCameras = cameras;
			// cam0 is also where the intro flight below ends and where the chase camera's
			// waypoints begin.
			follow.CamRef = cameras [0];
			follow.PlayerPosition = playerPosition.transform;
			follow.Pointerneedle = needle;
			follow.humanChar = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				follow.humanChar [i] = Solid ("human" + i, new Vector3 (-5, 0.5f, -6 + i));
				follow.humanChar [i].AddComponent<Animation> ();
			}
			follow.sparkleHolderr = new GameObject[5];
			for (int i = 0; i < 5; i++) {
				follow.sparkleHolderr [i] = Solid ("sparkles" + i, new Vector3 (0, 0, 2));
				follow.sparkleHolderr [i].SetActive (false);
			}
			follow.LvlComplete_GameObject = finish;
			follow.HeroRef = heroRef.gameObject;
			follow.HeroCar = hero;
			follow.FlowCamera = Solid ("FlowCamera", Vector3.zero);
			follow.FlowCamera.AddComponent<Camera> ();
			follow.FlowCamera.SetActive (false);
			follow.Incamera = Solid ("Incamera", Vector3.zero);
			follow.flag = Solid ("flag", new Vector3 (FinishX, 3, 2));
			follow.flagcamera = Solid ("flagcamera", Vector3.zero);
			follow.flagcamera.SetActive (false);
			follow.TaskHolder = taskHolder;
			follow.speedometer = speedometer;
			follow.HelpGui = help;
			follow.traillines = Solid ("traillines", Vector3.zero);
			follow.traillines.SetActive (false);

			multitouch touch = raceCamera.AddComponent<multitouch> ();
			touch.GDrivee = gearUp;
			touch.Gbrake = gearDown;
			touch.Left_arrow = left;
			touch.Right_arrow = right;
			touch.taptocontinuee = tapToContinue;
			touch.shiftEffect = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				touch.shiftEffect [i] = Solid ("shifteffect" + i, new Vector3 (0, 2, 0));
				touch.shiftEffect [i].SetActive (false);
			}
			touch.refposforeffect = Solid ("refposforeffect", new Vector3 (5, 2, 0));
			touch.refposforeffect_startpoint = Solid ("refposforeffect_startpoint", new Vector3 (0, 2, 0));

			wpobstacle flight = raceCamera.AddComponent<wpobstacle> ();
			flight.speed = 10;
			// The flight goes from wp0 to cam0, which is the same Transform the follow script
			// holds as CamRef.
			flight.waypoints = new Transform[] {
				Solid ("wp0", new Vector3 (-20, 10, -30)).transform,
				cameras [0]
			};
			// In front of the race camera: what its rays hit for multipletouch and menu.
			Box (Solid ("Accelarate", raceCamera.transform.TransformPoint (new Vector3 (0, 0, 3)), raceCamera.transform), new Vector3 (0.5f, 0.5f, 0.1f), false);
			// The race camera has no rotation and unit scale, so TransformPoint only adds the
			// offset. Accelarate lands at (-30, 15, -37), Left at (-31, 15, -37), Right at (-29,
			// 15, -37), and play at (-29, 15.5, -37). Being children of the camera, they move with
			// it.
			Box (Solid ("Left", raceCamera.transform.TransformPoint (new Vector3 (-1, 0, 3)), raceCamera.transform), new Vector3 (0.5f, 0.5f, 0.1f), false);
			Box (Solid ("Right", raceCamera.transform.TransformPoint (new Vector3 (1, 0, 3)), raceCamera.transform), new Vector3 (0.5f, 0.5f, 0.1f), false);
			Box (Solid ("play", raceCamera.transform.TransformPoint (new Vector3 (1, 0.5f, 3)), raceCamera.transform), new Vector3 (0.3f, 0.3f, 0.1f), false);
			Make.Gui ("touchpad", 0.5f, 0.5f, 128, 96).gameObject.AddComponent<multipletouch> ();
			Make.Obj ("menu", 0, 0).AddComponent<menu> ();

			AllPaths paths = Make.Obj ("AllPaths", 0, 0).AddComponent<AllPaths> ();
			// These three arrays come from the same loop, so entry i of each belongs to one track
			// segment.
			paths.AllPaths_go = curves;
			paths.PathTriggers_go = triggers;
			paths.P_go = pieces;
			paths.Thiefs_go = new GameObject[] { opponent };
			paths.camerreffffarjun = cameraRef;
			paths.sppedtext = speedText;
			paths.oboxx = gearText;

			// The start camera and the chase camera with its clock.
			GameObject startCamera = Solid ("StartCamera", new Vector3 (0, 3, -10));
			// Both extra cameras are created with their Camera component disabled.
			startCamera.AddComponent<Camera> ().enabled = false;
			racecamera start = startCamera.AddComponent<racecamera> ();
			start.TargetObject = hero;
			start.camImage = Make.Gui ("camimage", 0.08f, 0.9f, 64, 64);
			GameObject theme = Solid ("gametheme", Vector3.zero);
			theme.SetActive (false);
			Make.Obj ("JControlledCar", 0, 0).AddComponent<JControlledCar> ().theme = theme;
			Make.Gui ("camerapatch", 0.9f, 0.9f, 64, 64);
			Solid ("guncamera", Vector3.zero);
			Solid ("Playerpos", new Vector3 (-20, 0.5f, 10));
			GameObject vehicle = new GameObject ("vehicle1");
			// This registers the object under "vehicle1", so a resource load by that name returns
			// it.
			Resources.Add ("vehicle1", vehicle);
			GameObject chaseCamera = Solid ("ChaseCamera", new Vector3 (-5, 3, 0));
			chaseCamera.AddComponent<Camera> ().enabled = false;
			newsmoothfollow chase = chaseCamera.AddComponent<newsmoothfollow> ();
			chase.waypoints = new Transform[] { cameras [0], cameras [1] };

			// A flyer on waypoints, traffic, scrolling and looping pieces, and scene behaviours.
			arjwayCheck flyer = Solid ("flyer", new Vector3 (0, 20, 0)).AddComponent<arjwayCheck> ();
			// Two waypoints at height 20, at x 50 and x 100, with looping turned on.
			flyer.waypoints = new Transform[] { Solid ("awp0", new Vector3 (50, 20, 0)).transform, Solid ("awp1", new Vector3 (100, 20, 0)).transform };
			flyer.speed = 10;
			flyer.loop = true;
			flyer.targettolook = hero;
			Make.Obj ("colorChanger", 0, 0).AddComponent<colorChanger> ();
			enemycars traffic = Make.Obj ("traffic", 0, 0).AddComponent<enemycars> ();
			traffic.enemyCarsArray = new GameObject[8];
			for (int i = 0; i < 8; i++) {
				// All eight traffic cars start on one spot, z -5, on the side of the hero away
				// from the opponent. Each has mass 1 and no drag.
				traffic.enemyCarsArray [i] = Solid ("trafficcar" + i, new Vector3 (0, 0.5f, -5));
				Body (traffic.enemyCarsArray [i], 1, 0);
				traffic.enemyCarsArray [i].AddComponent<enemycarMovement> ();
			}
			traffic.Alerter = Solid ("Alerter", Vector3.zero);
			moveObject scroller = Make.Obj ("scroller", 0, 0).AddComponent<moveObject> ();
			scroller.trackss = new GameObject[] { Solid ("scrolltrack0", new Vector3 (0, -0.6f, 20)), Solid ("scrolltrack1", new Vector3 (500, -0.6f, 20)) };
			Solid ("looper", new Vector3 (200, -0.6f, 30)).AddComponent<moveobject1> ();
			Solid ("dummytrack", new Vector3 (0, -0.6f, -10));
			// The Find call depends on dummytrack having been made on the line before.
			Make.Obj ("dummyCheck", 0, 0).AddComponent<dummyCheck> ().Track = GameObject.Find ("dummytrack").transform;
			GameObject skin = Solid ("skin", new Vector3 (0, -0.6f, 0));
			skin.AddComponent<MeshRenderer> ();
			skin.AddComponent<dummySkinrotation> ();
			// Sets the windmill's Z_axsis field to 2.
			Solid ("windmill", new Vector3 (20, 10, 30)).AddComponent<objectRotation> ().Z_axsis = 2;
			Solid ("arrow", new Vector3 (10, 0, -3)).AddComponent<MeshRenderer> ().gameObject.AddComponent<descarrowcolor> ();
			Make.Obj ("guibutoon", 0, 0).AddComponent<guibutoon> ().guiStyle = new GUIStyle ();
			Make.Obj ("guiControl", 0, 0).AddComponent<guiControl> ();
			Make.Obj ("coins", 0, 0).AddComponent<Coins> ();
			Make.Obj ("hitests", 0, 0).AddComponent<hitests> ();
		}
	}
}
