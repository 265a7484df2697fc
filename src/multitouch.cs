/*
 * Reads touch and mouse input each frame for a drag-race screen and turns presses on on-screen
 * GUITextures into actions: revving the engine before the start, leaving the free-camera intro,
 * shifting up or down, and setting steering flags. Update polls input only while the engine is not
 * stalled and no winner is set, sending new presses to MovementControl and releases to
 * Releasecontrol. Each upshift is graded by camfollow.ShiftName, which sets the RPM baseline,
 * RefCarSpeed, coins and counters and starts a timed label and effect animation. Start must run
 * first, since it fills acc and controls, which input handling reads, and sets mee for other
 * scripts.
 */
using UnityEngine;
using System.Collections;

public class multitouch : MonoBehaviour {
	
	
	public static bool deAccelG, gearG;
	public GUITexture Gbrake, GDrivee, Left_arrow, Right_arrow;
	private GameObject gearsetup;
	public bool DriveBackwards, Drive;
	private int BTouchCount;
	private bool Released;
	/// <summary>
	/// accelG starts true and is only ever set true here; TouchBoosterEnable is cleared at the top
	/// of each polled Update and is set only while the up arrow key is held.
	/// </summary>
	public static bool accelG = true, TouchBoosterEnable;
	public static GameObject controls;
	public static multitouch mee;
	private float AccXpos, DecXpos, LXpos, RXpos;
	public bool left_move, right_move;
	GUITexture gearup, geardown, acc;
	public static float racespeedforNeedle;
	public static bool racingengine;
	
	
	public static float MoveNeedleTo,RefCarSpeed;
	/// <summary>
	/// Waits 0.3 s, then raises the needle speed to 150 only if racingengine is still true, so a
	/// release on acc within 0.3 s keeps the needle from jumping.
	/// </summary>
	IEnumerator RevNeedleUp()
	{
		yield return new WaitForSeconds(0.3f);
		
		if(racingengine)
		{
		racespeedforNeedle = 150;
		}
	}
	/// <summary>
	/// Waits 0.3 s, then drops the needle speed to 0 whether or not the engine was revved again in
	/// between.
	/// </summary>
	IEnumerator RevNeedleDown()
	{
		yield return new WaitForSeconds(0.3f);
		racespeedforNeedle =0;
	}
	public GameObject[] shiftEffect;
	public GameObject refposforeffect, refposforeffect_startpoint;
	public static int goodshiftCount,perfectshiftCount;
	public static bool learnMode;
	
	/// <summary>
	/// Clears falldownNeedle, which an upshift sets. After an early shift the flag stays set for
	/// 1.2 s and is cleared only if the engine has not stalled by then; otherwise it clears after
	/// 0.6 s. If the engine is already stalled on entry, the flag is left set.
	/// </summary>
	IEnumerator Needlefall()
	{
		if(!SpeedometerDallelix.engineStalled)
		{
		yield return new WaitForSeconds(0.6f);
		if(camfollow.ShiftName == "early")
		{
		yield return new WaitForSeconds(0.6f);
		if(!SpeedometerDallelix.engineStalled)
		{
		falldownNeedle = false;
		}
		}
		else
		{
			falldownNeedle = false;
		}
		}
	}
	public static bool falldownNeedle ,raiseupNeedle;
	/// <summary>
	/// Clears raiseupNeedle, which a downshift sets, after 0.6 s.
	/// </summary>
	IEnumerator Needleraise()
	{
		yield return new WaitForSeconds(0.6f);
		raiseupNeedle = false;
	}
	
	private float xpos;
	
	void Start()
	{
		earlyCount = 0;
		iTween.PunchScale(taptocontinuee.gameObject,iTween.Hash("x", 0.06, "y", 0.06, "looptype", "loop"));
		camfollow.FreeCamera = true;
		goodshiftCount = 0;
		perfectshiftCount = 0;
		clickonce = true;
		
		gearG = false;
		mee = this;
		falldownNeedle = false;
		gearup = GUIUtils.FindAndFit("gearup");
		geardown = GUIUtils.FindAndFit("geardown");
		acc = GUIUtils.FindAndFit("acc");
		
		// Screen.width is an int, so the first two divisions truncate: at a width of 1000, AccXpos
		// is 33 and DecXpos is 200, while LXpos is about 714.3.
		AccXpos = (Screen.width/30);
		DecXpos	= (Screen.width/5);
		LXpos = (Screen.width/1.4f);
		RXpos = (Screen.width/1.15f);
		
		// The arrow controls start hidden, so MovementControl skips the left and right arrow
		// checks until they are activated.
		controls = GameObject.Find("arrow_control");
		controls.SetActive(false);
	}
	private void bringmeter()
	{
		iTween.MoveTo(GetComponent<camfollow>().speedometer.gameObject, iTween.Hash("y",-0.1899493f, "time",1.0f));
	}
	
	/// <summary>
	/// Takes a screen position in pixels and tests it against each control's screen rectangle in
	/// turn; several blocks can act on the same press, so their order matters.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		if(SpeedometerDallelix.engineStalled)
		{
			falldownNeedle = true;
		}
		
		if(!racingengine)
		{
			// This runs before the FreeCamera block below, so the press that ends the intro cannot
			// also start the rev in the same call.
			if(acc.GetScreenRect().Contains(position) && !camfollow.FreeCamera && acc.enabled )
			{
				
				// Setting racingengine keeps this block from firing again while the press is held;
				// Releasecontrol on acc clears it.
				camfollow.IntilizetheRace = true;
				racingengine = true;
				racespeedforNeedle = 100;
				StartCoroutine("RevNeedleUp");
				if(PlayerPrefs.GetInt(gameEnum.Newuser) == 0 || learnMode)
				Invoke("callNextHelp",0.2f);
				
				camfollow.mee.switchtoSound(camfollow.mee.PlayerPosition.gameObject,12,false,1f);
				iTween.ScaleTo(acc.gameObject, iTween.Hash("x",-0.02f, "y",-0.05f, "z",1, "time",1.0f));
				// Raises the engine pitch from 0.7 to 2 over 2 s through
				// tweenOnUpdateCallBackSound; a release on acc tweens it back to 0.7.
				iTween.ValueTo(this.gameObject,iTween.Hash("from",0.7f,"to",2f,"time",2.0f,"onupdatetarget",gameObject,"onupdate","tweenOnUpdateCallBackSound","easetype",iTween.EaseType.easeOutQuad,"delay",0));
				
				carControlls.mee.AudioSource1.volume = 0.5f;
				carControlls.mee.AudioSource1.clip = camfollow.mee.EngineSounds[7];
				carControlls.mee.AudioSource1.loop = false;
				carControlls.mee.AudioSource1.Play();
				increasePitch = true;  
			}
		}
		
	// The first press anywhere ends the free-camera intro: it hides the tap prompt, plays a sound,
	// disables wpobstacle and brings in the task holder and speedometer.
	if(camfollow.FreeCamera)
	{
		taptocontinuee.gameObject.SetActive(false);
		camfollow.mee.SecondaryAudio.clip = camfollow.mee.special_sound;
		camfollow.mee.SecondaryAudio.Play();
		camfollow.FreeCamera = false;
		GetComponent<wpobstacle>().enabled = false;
		GetComponent<camfollow>().TaskHolder.SetActive(true);
		GetComponent<camfollow>().speedometer.SetActive(true);
		iTween.MoveTo(GetComponent<camfollow>().TaskHolder.gameObject,iTween.Hash("y",0, "time", 2.0f));
		iTween.ScaleTo(GetComponent<camfollow>().speedometer.gameObject,iTween.Hash("x",0.257888f,"y",0.257888, "z", 0.257888f, "time",2.0f));
		
		if(PlayerPrefs.GetInt(gameEnum.Newuser) == 0 || learnMode)
		{
			camfollow.InHelp = true;
			iTween.MoveTo(GameObject.Find("transparentBg").gameObject,iTween.Hash("y",0, "time", 1.0f));
			iTween.MoveTo(camfollow.mee.HelpGui[0].gameObject,iTween.Hash("x",0.5,"delay",1, "time", 2.0f));
		}
	}
	// clickonce allows one shift per press. A release anywhere sets it back.
	if(GDrivee.GetScreenRect().Contains(position) && clickonce && camfollow.GameStartNow)
	{
		clickonce = false;
		
		// An upshift needs a next entry in the gear array: with 5 gears and gearNum 3 it moves to
		// 4, but at gearNum 4 the test 5 > 5 fails and nothing changes except that clickonce is
		// already cleared.
		if(carControlls.mee.cyvizaCarGears.Length > carControlls.gearNum +1)
		{
			SpeedometerDallelix.playSoundOnce = true;
			carControlls.gearNum++;
			// RefCarSpeed starts at the new gear's speed and each grade takes off a penalty: early
			// 20, late 10, good 5, perfect none. A gear speed of 120 with a good shift gives 115.
			RefCarSpeed = carControlls.mee.cyvizaCarSpeed[carControlls.gearNum];
			
			if(camfollow.ShiftName == "early")
			{
				// The RPM baseline is the needle's y angle minus an offset per grade: early 65,
				// late 54, good 50, perfect 40. An angle of 200 with a perfect shift gives 160.
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 65;	
				RefCarSpeed -= 20;
				SpeedometerDallelix.mee.yellowLight.SetActive(true);
				shiftholder.mee.shiftholders.transform.guiTexture.texture = shiftholder.mee.shiftss[0];
				objtomove = shiftEffect[0];
				Moveeffect = true;
				shiftEffect[0].SetActive(true);
				iTween.MoveTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("x",0.25, "time",0.5f));
				iTween.FadeTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("alpha",1, "time",0.5f));
				StartCoroutine(disableEffect(SpeedometerDallelix.mee.yellowLight,shiftholder.mee.shiftholders.transform.guiTexture,objtomove));
				earlyClicked = true;
				earlyCount +=1;
				// A third early shift in a row stalls the engine, but only once the Newuser
				// preference is above 2. Good and perfect shifts reset the count; late shifts
				// leave it as it is.
				if(earlyCount >= 3 && PlayerPrefs.GetInt(gameEnum.Newuser) > 2)
				{
				SpeedometerDallelix.mee.stopengineStall = false;
				SpeedometerDallelix.mee.stalledengine();	
				}
			}
			else if(camfollow.ShiftName == "good")
			{
				earlyClicked = false;
				earlyCount = 0;
				print("again making false");
				
				if(learnMode)
				{	
					SpeedometerDallelix.stoppedforhelp = false;
					iTween.MoveTo(camfollow.mee.HelpGui[3].gameObject,iTween.Hash("x",2, "delay", 0,"time",1.0f));
					camfollow.helpCount = 1;
				}
				else
				{
					// Outside learn mode, once helpCount is positive a good shift returns here.
					// gearNum has already been raised, but the rewards, sound, needle drop, gear
					// label, speed tween and the brake and arrow checks below are all skipped.
					if(camfollow.helpCount > 0)
					return;
				}
				print("good shift");
				goodshiftCount+=1;
				// A good shift pays 100 coins and a perfect shift 200; early and late shifts pay
				// none.
				DragRaceMenu.TotalCoins += 100;
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 50;
				RefCarSpeed -= 5;
				resetAllColrshifts();
				shiftholder.mee.shiftholders.transform.guiTexture.texture = shiftholder.mee.shiftss[1];
				objtomove = shiftEffect[1];
				Moveeffect = true;
				shiftEffect[1].SetActive(true);
				iTween.MoveTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("x",0.25, "time",0.5f));
				iTween.FadeTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("alpha",1, "time",0.5f));
				StartCoroutine(disableEffect(SpeedometerDallelix.mee.greenLight,shiftholder.mee.shiftholders.transform.guiTexture,objtomove));
				
			}
			else if(camfollow.ShiftName == "perfect")
			{
				earlyClicked = false;
				earlyCount = 0;
				if(learnMode)
				{	
					SpeedometerDallelix.stoppedforhelp = false;
					iTween.MoveTo(camfollow.mee.HelpGui[2].gameObject,iTween.Hash("x",2, "delay", 0,"time",1.0f));
					camfollow.helpCount = 2;
				}
				perfectshiftCount+=1;
				DragRaceMenu.TotalCoins += 200;
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 40;
				resetAllColrshifts();
				shiftholder.mee.shiftholders.transform.guiTexture.texture = shiftholder.mee.shiftss[2];
				objtomove = shiftEffect[2];
				Moveeffect = true;
				shiftEffect[2].SetActive(true);
				iTween.MoveTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("x",0.25, "time",0.5f));
				iTween.FadeTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("alpha",1, "time",0.5f));
				StartCoroutine(disableEffect(SpeedometerDallelix.mee.greenLight,shiftholder.mee.shiftholders.transform.guiTexture,objtomove));
				
			}
			else if(camfollow.ShiftName == "late")
			{
				// A late upshift sets stopengineStall; an early upshift that reaches the stall
				// clears it before calling stalledengine.
				SpeedometerDallelix.mee.stopengineStall = true;
				if(learnMode)
				{
					print("arjunnnn");
					SpeedometerDallelix.stoppedforhelp = false;
					iTween.MoveTo(camfollow.mee.HelpGui[4].gameObject,iTween.Hash("x",2, "delay", 0,"time",1.0f));
					camfollow.helpCount = 3;
				}
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 54;
				RefCarSpeed -= 10;
				resetAllColrshifts();
				shiftholder.mee.shiftholders.transform.guiTexture.texture = 	shiftholder.mee.shiftss[3];
				objtomove = shiftEffect[3];
				Moveeffect = true;
				shiftEffect[3].SetActive(true);
				iTween.MoveTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("x",0.25, "time",0.5f));
				iTween.FadeTo(shiftholder.mee.shiftholders.transform.guiTexture.gameObject,iTween.Hash("alpha",1, "time",0.5f));
				StartCoroutine(disableEffect(SpeedometerDallelix.mee.greenLight,shiftholder.mee.shiftholders.transform.guiTexture,objtomove));
				
			}
			carControlls.mee.AudioSource1.volume = 1;
			// Pitch rises with the gear: gearNum 3 gives 1 + 3/15 = 1.2.
			carControlls.mee.AudioSource1.pitch = 1 + (carControlls.gearNum/15f);
			carControlls.mee.AudioSource1.clip = camfollow.mee.EngineSounds[8];
			carControlls.mee.AudioSource1.loop = true;
			carControlls.mee.AudioSource1.Play();
			falldownNeedle = true;
			StartCoroutine("Needlefall");
			// gearNum counts from zero, so the label shows one more than it.
			AllPaths.mee.oboxx.text = "" + (carControlls.gearNum +1);
			// Tweens the shown speed from storedSpeed to the new gear's speed over 4 s. Each step
			// passes through tweenOnUpdateCallBack, which updates storedSpeed, so the next tween
			// starts from wherever this one has reached.
			iTween.ValueTo(this.gameObject,iTween.Hash("from",carControlls.mee.storedSpeed,"to",carControlls.mee.cyvizaCarSpeed[carControlls.gearNum],"time",4.0f,"onupdatetarget",gameObject,"onupdate","tweenOnUpdateCallBack","easetype",iTween.EaseType.easeOutQuad,"delay",0));
		}
	}
	// A downshift needs gearNum above 0. Because clickonce is checked here too, a press that just
	// upshifted cannot also downshift in the same call.
	if(Gbrake.GetScreenRect().Contains(position) && clickonce && camfollow.GameStartNow && carControlls.gearNum >0)
	{
		print(" carControlls.gearNum  "+carControlls.gearNum );
		clickonce = false;
		
			carControlls.gearNum--;
			
			RefCarSpeed = carControlls.mee.cyvizaCarSpeed[carControlls.gearNum];
			// Downshift grades change only the RPM baseline and RefCarSpeed (early +10, good −10,
			// perfect −15, late −20); no coins, counters or effects.
			if(camfollow.ShiftName == "early")
			{
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 65;	
				RefCarSpeed +=10;
			}
			else if(camfollow.ShiftName == "good")
			{
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 50;
				RefCarSpeed -=10;
			}
			else if(camfollow.ShiftName == "perfect")
			{
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 40;
				RefCarSpeed -=15;
			}
			else if(camfollow.ShiftName == "late")
			{
				carControlls.mee.cyvizaCarRpms[0] = camfollow.mee.Pointerneedle.transform.localEulerAngles.y - 54;
				RefCarSpeed -=20;
			}
			
			
			raiseupNeedle = true;
			StartCoroutine("Needleraise");
			AllPaths.mee.oboxx.text = "" + (carControlls.gearNum +1);
			iTween.ValueTo(this.gameObject,iTween.Hash("from",carControlls.mee.storedSpeed,"to",carControlls.mee.cyvizaCarSpeed[carControlls.gearNum],"time",2.0f,"onupdatetarget",gameObject,"onupdate","tweenOnUpdateCallBack","easetype",iTween.EaseType.easeOutQuad,"delay",0));
	}
	
	// left_move and right_move are cleared at the top of each polled Update, so they are true only
	// in a frame where a press lands on an arrow.
	if(controls.activeInHierarchy)
	{
		if(Left_arrow.GetScreenRect().Contains(position))
		{
			left_move =true;
		}
		
		if(Right_arrow.GetScreenRect().Contains(position))
		{
			right_move= true;
		}
	}
	}
	
	
	
	
	/// <summary>
	/// Turns off all five speedometer lights. Good, perfect and late shifts call this first; an
	/// early shift turns the yellow light on without clearing the others.
	/// </summary>
	void resetAllColrshifts()
	{
		SpeedometerDallelix.mee.yellowLight.SetActive(false);
		SpeedometerDallelix.mee.blueLight.SetActive(false);
		SpeedometerDallelix.mee.greenLight.SetActive(false);
		SpeedometerDallelix.mee.red1Light.SetActive(false);
		SpeedometerDallelix.mee.red2Light.SetActive(false);
		
	}
	private bool increasePitch;
	void tweenOnUpdateCallBackSound(float newValue)
	{
		carControlls.mee.AudioSource1.pitch = newValue;
	}
	/// <summary>
	/// The cast truncates, so a tween value of 87.9 is shown and stored as 87.
	/// </summary>
	void tweenOnUpdateCallBack(float newValue)
	{
		AllPaths.mee.sppedtext.text = "" + (int)newValue;
		carControlls.mee.storedSpeed = (int)newValue;
	}
	
	public GUITexture taptocontinuee;
	/// <summary>
	/// Input handling and flag resets run only while the engine runs and winneris is "none", but
	/// the effect movement at the end runs every frame. Once the race has started, acc is disabled,
	/// so its press and release checks stop matching.
	/// </summary>
	void Update()
	{
		if(!SpeedometerDallelix.engineStalled && lvlcomplete.winneris =="none")
		{
		deAccelG = false;
		TouchBoosterEnable = false;
		left_move = false;
		right_move = false;
		Input.multiTouchEnabled = true;
		
		if(camfollow.GameStartNow)
		{
			acc.enabled = false;
		}
		
		// Only the Began and Ended phases are handled; moved or stationary touches do nothing
		// here.
		for( int i = 0;i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				MovementControl(Input.touches[i].position);
			}
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				Releasecontrol(Input.GetTouch(i).position);	
			}
		}
		// GetMouseButton is true on every frame the button is held, so MovementControl repeats
		// each frame. clickonce limits shifts to one per press, but the intro, acc and arrow
		// checks run again each frame.
		if (Input.GetMouseButton(0))
		{	
			MovementControl(Input.mousePosition);
		}
		if (Input.GetMouseButtonUp(0))
		{
			Releasecontrol(Input.mousePosition);
		}
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG  = true;
			TouchBoosterEnable = true;
		}
		}
		
		if(Moveeffect)
		{
			// Lerping by deltaTime × 5 closes a fixed share of the remaining gap each frame: at 60
			// fps that is about 8% per frame, so the effect slows as it nears refposforeffect.
			objtomove.transform.position =  Vector3.Lerp(objtomove.transform.position,refposforeffect.transform.position,Time.deltaTime * 5.0f);
		}
	}
	
	public GameObject ShiftHolderr;
	
	/// <summary>
	/// Timeline after a shift: at 0.5 s the light goes off; at 1 s the movement stops, the label
	/// slides to x −2 and fades, and the effect snaps back to the start x and hides; at 1.5 s the
	/// label jumps to x 5 at once. Moveeffect is shared, so a coroutine from an earlier shift still
	/// clears it at its own 1 s mark.
	/// </summary>
	IEnumerator disableEffect(GameObject light,GUITexture shiftLabel,GameObject effect)
	{
		yield return new WaitForSeconds(0.5f);
		light.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		Moveeffect = false;
		iTween.MoveTo(shiftLabel.gameObject,iTween.Hash("x",-2,"time",2.0f));
		iTween.FadeTo(shiftLabel.gameObject,iTween.Hash("alpha",0, "time",0.5f));
		effect.transform.position = new Vector3(refposforeffect_startpoint.transform.position.x,effect.transform.position.y,effect.transform.position.z);
		effect.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(shiftLabel.gameObject,iTween.Hash("x",5,"time",0.0f));
	}
	
	private bool Moveeffect;
	private GameObject objtomove;
	public bool TiltMode = true;
	
	private bool shhowonceEffect = true;
	
	void OnMouseDrag()
	{
	}
	/// <summary>
	/// Slides the second help panel off to x −2; callNextHelp schedules this 2.8 s after showing
	/// it.
	/// </summary>
	void stopforhint()
	{
		iTween.MoveTo(camfollow.mee.HelpGui[1].gameObject,iTween.Hash("x",-2, "delay", 0,"time",2.0f));
	}
	/// <summary>
	/// Rechecks the new-user condition and sets learnMode, so later shifts take the learn-mode
	/// branches. It swaps the first help panel out for the second and removes the dim background.
	/// </summary>
	void callNextHelp()
	{
		if(PlayerPrefs.GetInt(gameEnum.Newuser) == 0 || learnMode)
		{
			learnMode = true;
			iTween.MoveTo(GameObject.Find("transparentBg").gameObject,iTween.Hash("y",-2,"time",1.0f));
			iTween.MoveTo(camfollow.mee.HelpGui[0].gameObject,iTween.Hash("x",2, "delay", 0,"time",1.0f));
			iTween.MoveTo(camfollow.mee.HelpGui[1].gameObject,iTween.Hash("x",0.545,"delay",0, "time", 2.0f));
			Invoke("stopforhint",2.8f);
		}
	}
	private bool clickonce = true,earlyClicked;
	public static int earlyCount;
	
	/// <summary>
	/// Takes the release position. Only a release on an enabled acc spins the engine down: the
	/// needle goes to 100, then 0 after 0.3 s, and pitch eases back to 0.7. clickonce is reset
	/// wherever the release happens.
	/// </summary>
	void Releasecontrol(Vector2 pos)
	{
		if(acc.GetScreenRect().Contains(pos) && acc.enabled)
		{
			racespeedforNeedle = 100;
			StartCoroutine("RevNeedleDown");
			iTween.ScaleTo(acc.gameObject, iTween.Hash("x",0, "y",0, "z",1, "time",1.0f));
			racingengine = false;
			iTween.ValueTo(this.gameObject,iTween.Hash("from",carControlls.mee.AudioSource1.pitch,"to",0.7f,"time",2.0f,"onupdatetarget",gameObject,"onupdate","tweenOnUpdateCallBackSound","easetype",iTween.EaseType.easeOutQuad,"delay",0));
			
			carControlls.mee.AudioSource1.volume = 0.5f;
			carControlls.mee.AudioSource1.clip = camfollow.mee.EngineSounds[7];
			carControlls.mee.AudioSource1.loop = false;
			carControlls.mee.AudioSource1.Play();
		}
		clickonce = true;
	}
	float pitchValue = 0.7f;
}
