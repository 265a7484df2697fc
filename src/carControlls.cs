/*
 * Drives the player's car in a drag race. Start applies the selected car's textures, sets up idle
 * engine sound and animation, caches the countdown images and publishes itself as mee. Once
 * camfollow.IntilizetheRace is set, Update plays the countdown a single time and then starts
 * startgame, which moves the cameras into the car and starts gear timing and the speed tween.
 * While the game is not paused, each Update then applies finishing slowdown, stall handling,
 * automatic torque or player torque. Most state is shared through static fields of this and other
 * classes.
 */
using UnityEngine;
using System.Collections;

public class carControlls : MonoBehaviour {
	/// <summary>
	/// Copied into the static speeed in Start.
	/// </summary>
	public float normalSpeed; //forward speed
	float boostSpeed= 50; // boostspeed
	float brakeSpeed; //brake speed-0 
	float prevSpeed, currentSpeed;
	Vector3 tempForward;
	
	public GameObject Carbody;
	public GameObject wheelFLTrans,wheelFRTrans,wheelRLTrans,WheelRRTrans;
	
	
	public GameObject CubeLeftt,CubeRightt,CubeNormall;
	public GameObject CarCam_obj;
	Rect temppos;
	
	public GameObject HealthBar_go;
	float tiltAmount =30;
	float tiltAngleZ ;
	Quaternion rotationd;
	
	public int StartSpeed =130;
	public static float EnemyCarSpeed;
	
	
	//for enemy Car speed
	public int[] enemyCarSpeedArray;
	public bool controls;
	string ReleasedButtonIs="Null";
	int NSpeed;
	/// <summary>
	/// Set in Start; startgame reads caranimater through it.
	/// </summary>
	public static carControlls mee;
	
	//for dallelix Car Speed
	public static int gearNum=0;
	
	/// <summary>
	/// ActualGearToBE reads cyvizaCarGears from index 1 as delays of 3 minus the entry; the speed
	/// tween reads cyvizaCarSpeed by gearNum.
	/// </summary>
	public float[] cyvizaCarRpms;
	public float[] cyvizaCarGears;
	public float[] cyvizaCarSpeed;
	
	GUITexture png1,png2,png3,pngGo;
	public float carFactor;
	string tyreTexture;
	/// <summary>
	/// Highest speeed reached, updated each playing frame and reset in Start.
	/// </summary>
	public static float MaxSpeedGained;
	
	private bool runonce =true;
	
	public GameObject caranimater;
	public WheelCollider[] wcollider;
	public GameObject CarLights;
	
	public static bool AccelwithUP=false;
	bool DccelWithDown=false;
	public static bool firstRun=false;
	public bool hittingBack=false;
	public static bool TheifDied=false;
	
	public static int totalOverTakes=0;
	public int CloseOverTakes=0;
	int BonusScore=0;
	public float levelScore=0, LevelDistance=0; 
	public static bool BoosterIs=false;
	
	bool slowdownSpeedAfterBooster=false;
	private Vector3 temp;
	GUIText BounsScore_text;
	GameObject aa100;
	GUITexture a250,a500,a1000;
	
	public float HeroSpeed;
	public GameObject boostereffect;
	public static bool blinking=false;
	private bool runOncetweens=true;
	public static bool cameraincar=false;
	
	
	
	float gg=0,acualBoostSpeed;
	
	public static bool Ispause=false;
	
	/// <summary>
	/// Last tweened speed as an int, and the starting value of the next tween.
	/// </summary>
	public int storedSpeed=0;
	bool runoncetyre=false;
	public AudioSource AudioSource1;
	
	void Start()
	{
		
		SpeedometerDallelix.engineStalled=false;
		
		camfollow.ShiftName="early";
	/**********************Audio ****************************/
		AudioSource1= GetComponent<AudioSource>();
		AudioSource1.volume=0.13f;
		AudioSource1.pitch=.71f;
		AudioSource1.clip=camfollow.mee.EngineSounds[7];
		AudioSource1.loop=true;
		AudioSource1.Play();
		
		lvlcomplete.runOnce=false;
		cameraincar=false;
		
		caranimater.animation.Play("idle");
	   	caranimater.animation["idle"].wrapMode=WrapMode.Loop;
		caranimater.animation["idle"].speed=2;
		
		
		MaxSpeedGained=0;
		
		
		// If the upgrade data is null, the exception is caught and only the car's skin is skipped;
		// the rest of Start still runs.
		try{
		tyreTexture=DragRacingUpgrade.VehicleRims[DragRacingUpgrade.mee.timesclicked];
		print("color "+DragRacingUpgrade.VehicleColor[DragRacingUpgrade.mee.timesclicked]);
		print(DragRacingUpgrade.mee.timesclicked+" aa :: "+DragRacingUpgrade.VehicleColor[DragRacingUpgrade.mee.timesclicked]);
			
		Carbody.transform.renderer.material.mainTexture=Resources.Load(DragRacingUpgrade.VehicleColor[DragRacingUpgrade.mee.timesclicked]) as Texture2D;
		foreach(GameObject vinyls in GameObject.FindGameObjectsWithTag("Vinyls"))
		{
			vinyls.transform.renderer.material.mainTexture=Resources.Load(DragRacingUpgrade.VehicleVinyl[DragRacingUpgrade.mee.timesclicked]) as Texture2D;
		}
		
		foreach(GameObject tyres in GameObject.FindGameObjectsWithTag("Tyres"))
		{
		tyres.transform.renderer.material.mainTexture=Resources.Load(tyreTexture) as Texture2D;
		// Retagged after texturing, so the tyres now count as Player for tag checks such as
		// PathChanger's trigger and are not found again by the Tyres search.
		tyres.transform.tag="Player";
		}
		}
		catch(System.NullReferenceException)
		{
			print("error came");
		}
		gearNum=0;
		speeed=normalSpeed;
		blinking=false;
		png1=GUIUtils.FindAndFit("png1");
		png2=GUIUtils.FindAndFit("png2");
		png3=GUIUtils.FindAndFit("png3");
		pngGo=GUIUtils.FindAndFit("pngGo");
		CarCam_obj.SetActive(false);
		boostereffect.SetActive(false);
		BoosterIs=false;
		AccelwithUP=false;
		firstRun=false;
		mee=this;
		controls=true;
		tiltAmount=40;
		acualBoostSpeed=boostSpeed;
		// Starting torque (130 by default), used by Update's player-control branch.
		multitouch.RefCarSpeed=StartSpeed;
		
		
	}
	
	void makeitNormal()
	{
		multitouch.RefCarSpeed=40;
	}

	public void crashpageshow()
	{
		stopAllControls();
		StartCoroutine("ShowLevelFail");
	}
	
	void stopAllControls()
	{
		controls=false;
	}
	
	/// <summary>
	/// Starts at 1, so ActualGearToBE never uses entry 0 of cyvizaCarGears.
	/// </summary>
	private int actualgeartobe=1;
	
	
	
	
	/// <summary>
	/// The 3 s wait lines up with the countdown started in Update, whose Go image begins to appear
	/// at 2.5 s.
	/// </summary>
	IEnumerator startgame()
	{
		yield return new WaitForSeconds(3);
		camfollow.mee.SecondaryAudio.clip=camfollow.mee.go_sound;
		camfollow.mee.SecondaryAudio.volume=1;
		camfollow.mee.SecondaryAudio.loop=false;
		camfollow.mee.SecondaryAudio.Play();
		camfollow.mee.ThirdAudio.clip=camfollow.mee.EngineSounds[10];
		camfollow.mee.ThirdAudio.volume=1;
		camfollow.mee.ThirdAudio.loop=false;
		camfollow.mee.ThirdAudio.Play();
		
		camfollow.mee.AllCameras[0].gameObject.audio.Stop();
			
			
		camfollow.mee.switchtoSound(camfollow.mee.PlayerPosition.gameObject, 13,false,1);
		AllPaths.referencesparkleholder.SetActive(false);
			// Every camera except index 11 is parented to the car's parent so it travels with the
			// car.
			for(int i=0;i<camfollow.mee.AllCameras.Length;i++)
			{
				if(i!=11)
				camfollow.mee.AllCameras[i].transform.parent=caranimater.transform.parent;
			}
		cameraincar=true;
		AllPaths.mee.camerreffffarjun.gameObject.transform.parent=mee.caranimater.transform.parent;
		camfollow.mee.CamRef=camfollow.mee.AllCameras[1];
		caranimater.animation.Play("idle");
		caranimater.animation["idle"].wrapMode=WrapMode.Loop;
		caranimater.animation["idle"].speed=2;
		camfollow.IntilizetheRaceCheck=true;
		yield return new WaitForSeconds(0.5f);
		
		
		camfollow.mee.cameraAudio.clip=camfollow.mee.bg2_sound;
		camfollow.mee.cameraAudio.loop=true;
		camfollow.mee.cameraAudio.Play();
		
		AudioSource1.volume=0.5f;
		AudioSource1.pitch=1f;
		AudioSource1.clip=camfollow.mee.EngineSounds[0];
		AudioSource1.loop=true;
		AudioSource1.Play();
		if(camfollow.mee.Pointerneedle.transform.eulerAngles.y<87)
		camfollow.mee.Pointerneedle.transform.eulerAngles=new Vector3(0,85,0);
		camfollow.GameStartNow=true;
		camfollow.ResetTimer();
		SpeedometerDallelix.engineStalled=false;
		
		
		
		camfollow.mee.CamRef=camfollow.mee.AllCameras[5];
		camfollow.mee.traillines.SetActive(true);
		// GetInt returns 0 for a missing key, so the opponent's gears change only when the Newuser
		// pref holds a nonzero value.
		if(PlayerPrefs.GetInt(gameEnum.Newuser)!=0)
		EnemyAi.mee.ChangetheopponentGears();
		AllPaths.mee.oboxx.text=string.Empty+(gearNum+1);	
		
		StartCoroutine("ActualGearToBE");
		
		
		// Tweens the speed readout from storedSpeed to the current gear's speed over 4 s with
		// ease-out.
		iTween.ValueTo(this.gameObject, iTween.Hash("from",storedSpeed, "to",cyvizaCarSpeed[gearNum], "time", 4,  "onupdatetarget", this.gameObject,"onupdate","tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad, "delay",0));
	}
	
	/// <summary>
	/// Waits 3 minus the gear entry (1.2 gives 1.8 s), then starts another copy of itself while
	/// entries remain. cyvizaCarGears needs at least two entries. Each copy later runs the
	/// practice-mode block below, which disables the opponent's gearbox and AI and pushes it at 5
	/// along x.
	/// </summary>
	IEnumerator ActualGearToBE()
	{
		yield return new WaitForSeconds(3-cyvizaCarGears[actualgeartobe]);
		actualgeartobe+=1;
		// Starts itself again for each gear until cyvizaCarGears runs out.
		if(cyvizaCarGears.Length>actualgeartobe)
		StartCoroutine("ActualGearToBE");
		
		yield return new WaitForSeconds(3);
		
		if(DragRaceMenu.GameModeis=="practice")
		{
			AllPaths.mee.Thiefs_go[AllPaths.opponentCarIndex].gameObject.GetComponent<opponentGearBox>().enabled=false;
			AllPaths.mee.Thiefs_go[AllPaths.opponentCarIndex].gameObject.GetComponent<EnemyAi>().enabled=false;
			AllPaths.mee. Thiefs_go[AllPaths.opponentCarIndex].rigidbody.velocity=new Vector3(5,0,0);
		}
	}
	
	
	
	/// <summary>
	/// Called by iTween with each step of the speed; shown and stored as an int.
	/// </summary>
	void tweenOnUpdateCallBack(float newValue)
	{
		AllPaths.mee.sppedtext.text=string.Empty+(int)newValue;
		storedSpeed=(int)newValue;
	}
	
	
	public static float speeed=0;
	

	void Update () 
	{
		// runOncetweens makes this countdown run a single time; the images appear at 0, 0.8, 1.5
		// and 2.5 s and each fades out about half a second later.
		if(camfollow.IntilizetheRace && runOncetweens)
		{
			camfollow.mee.SecondaryAudio.clip=camfollow.mee.countdown_sound;
			camfollow.mee.SecondaryAudio.loop=true;
			camfollow.mee.SecondaryAudio.Play();
			
			camfollow.mee.switchtoSound(camfollow.mee.AllCameras[0].gameObject, 15,true,1);
			camfollow.mee.humanChar[0].animation.Play("celebration");
			camfollow.mee.humanChar[0].animation["celebration"].wrapMode=WrapMode.Loop;
			camfollow.mee.humanChar[1].animation.Play("celebration");
			camfollow.mee.humanChar[1].animation["celebration"].wrapMode=WrapMode.Loop;
			camfollow.mee.humanChar[2].animation.Play("celebration");
			camfollow.mee.humanChar[2].animation["celebration"].wrapMode=WrapMode.Loop;
			camfollow.mee.humanChar[2].animation.Play("celebration");
			camfollow.mee.humanChar[2].animation["celebration"].wrapMode=WrapMode.Loop;
			
			runOncetweens=false;
			iTween.ScaleTo(png1.gameObject, iTween.Hash("x", 0.05f, "y", 0.2f, "time", 2,  "delay",1.5f));
			iTween.FadeTo  (png1.gameObject, iTween.Hash("alpha", 1,  "time",1,"delay",1.5f));
			iTween.FadeTo  (png1.gameObject, iTween.Hash("alpha", 0,  "time",0.5f,"delay",2f));
			
			iTween.ScaleTo(png2.gameObject, iTween.Hash("x", 0.05f, "y", 0.2f, "time", 2,  "delay",0.8f));
			iTween.FadeTo  (png2.gameObject, iTween.Hash("alpha", 1,  "time",1,"delay",0.8f));
			iTween.FadeTo  (png2.gameObject, iTween.Hash("alpha", 0,  "time",0.5f,"delay",1.2f));
			
			
			iTween.ScaleTo(png3.gameObject, iTween.Hash("x", 0.05f, "y", 0.2f, "time", 2,"delay",0));
			iTween.FadeTo  (png3.gameObject, iTween.Hash("alpha", 1, "time",1,"delay",0));
			iTween.FadeTo  (png3.gameObject, iTween.Hash("alpha", 0,  "time",0.5f,"delay",.5f));
			
			iTween.ScaleTo(pngGo.gameObject, iTween.Hash("x", 0.05f, "y", 0.2f, "time", 2,  "delay",2.5f));
			iTween.FadeTo  (pngGo.gameObject, iTween.Hash("alpha", 1,  "time",1,"delay",2.5f));
			iTween.FadeTo  (pngGo.gameObject, iTween.Hash("alpha", 0,  "time",0.5f,"delay",2.8f));
			
			caranimater.animation.Play("brake");
			caranimater.animation["brake"].wrapMode=WrapMode.Loop;
			caranimater.animation["brake"].speed=1;
			
			
		// The sparkle set is chosen by trackIndex here and hidden again in startgame.
		AllPaths.referencesparkleholder=camfollow.mee.sparkleHolderr[AllPaths.trackIndex];
		AllPaths.referencesparkleholder.SetActive(true); 
			
		StartCoroutine("startgame");
		}
		
		// Driving runs only while not paused, not stopped for help and after startgame has flagged
		// the start.
		if(!Ispause && !SpeedometerDallelix.stoppedforhelp && camfollow.GameStartNow)
		{
			camfollow.mee.PlayerPosition.gameObject.audio.volume=1;
			 

		// Once a winner is set, speeed drops by 0.6 per frame down to 0; from 60 that takes 100
		// frames.
		if(lvlcomplete.winneris!="none")
		{	
			speeed-=0.6f;
			if(speeed<=0)speeed=0;
		
			
// When the hero won or the car has reached the level-complete object's x, velocity is set directly
// and the wheels and body ease into a turned pose. Otherwise a force keeps pushing the car toward
// that point.
if(lvlcomplete.winneris=="Hero" || camfollow.mee.LvlComplete_GameObject.transform.position.x<=transform.position.x)
{
					rigidbody.velocity=new Vector3(speeed,0,0);


					wheelFLTrans.transform.eulerAngles = Vector3.Lerp(wheelFLTrans.transform.eulerAngles,new Vector3(wheelFLTrans.transform.eulerAngles.x,250,wheelFLTrans.transform.eulerAngles.z),Time.deltaTime * 1.2f);
					wheelFRTrans.transform.eulerAngles = Vector3.Lerp(wheelFRTrans.transform.eulerAngles,new Vector3(wheelFRTrans.transform.eulerAngles.x,250,wheelFRTrans.transform.eulerAngles.z),Time.deltaTime * 1.2f);
					caranimater.transform.localEulerAngles = Vector3.Lerp(caranimater.transform.localEulerAngles,new Vector3(270,60,0),Time.deltaTime * 1.2f);
					
				}
else
{
					rigidbody.AddForce(speeed*2,0,0);
}
			
			wcollider[0].motorTorque=0;
			wcollider[1].motorTorque=0;
			wcollider[2].motorTorque=0;
			wcollider[3].motorTorque=0;
		
		}
		else
		if(SpeedometerDallelix.engineStalled)
		{
			speeed-=1;
			if(speeed<=0)speeed=0;
			rigidbody.velocity=new Vector3(speeed/10,0,0);
			
			// Setting a winner sends the next frame into the finishing branch above, so this stall
			// branch normally runs for only one frame.
			lvlcomplete.winneris="Opponent";
			camfollow.mee.PlayerPosition.gameObject.audio.pitch=1.0f;
			camfollow.mee.switchtoSound(camfollow.mee.PlayerPosition.gameObject, 12,false,1);
			StartCoroutine(callnewpage("DragRacingLevelComplete",3));
		}
		else
		if(lvlcomplete.autocontrol)
		{
			wcollider[0].motorTorque=100;
			wcollider[1].motorTorque=100;
			wcollider[2].motorTorque=100;
			wcollider[3].motorTorque=100;
			
		}
		else
		{
			// Under player control, the shared torque value drives all four wheels and also
			// becomes speeed.
			wcollider[0].motorTorque=multitouch.RefCarSpeed;
			wcollider[1].motorTorque=multitouch.RefCarSpeed;
			wcollider[2].motorTorque=multitouch.RefCarSpeed;
			wcollider[3].motorTorque=multitouch.RefCarSpeed;

		speeed=multitouch.RefCarSpeed;
		}
	
		// Maps the car's x to the progress marker; with TrackWidth 100 and x 90 this gives 0.21 +
		// 90/180 = 0.71.
		if(lvlcomplete.winneris=="none" && !SpeedometerDallelix.engineStalled)
		camfollow.mee.HeroRef.transform.position=new Vector3(0.21f+transform.position.x/(camfollow.TrackWidth*1.8f)
										,camfollow.mee.HeroRef.transform.position.y,camfollow.mee.HeroRef.transform.position.z);
		
			// The visible wheels spin by speeed degrees per frame.
			wheelFLTrans.transform.Rotate(0,0,-speeed);
			wheelFRTrans.transform.Rotate(0,0,-speeed);
			wheelRLTrans.transform.Rotate(0,0,-speeed);
			WheelRRTrans.transform.Rotate(0,0,-speeed);
		if(MaxSpeedGained<=speeed)
		MaxSpeedGained=speeed;
		
	}
	else
	{
		camfollow.mee.PlayerPosition.gameObject.audio.volume=0;
		rigidbody.velocity=new Vector3(0,-2,0);// stops here for pause
	}
	if(speeed>30 && !runoncetyre)
	{
		runoncetyre=true;
	}
	
	}
	
	/// <summary>
	/// Stores the target scene for Loading, then opens the loading scene, which loads it.
	/// </summary>
	IEnumerator callnewpage(string levelName, float delay)
	{
		yield return new WaitForSeconds(delay);
		Loading.levelName=levelName;
		Application.LoadLevel ("loading");
	}
}
