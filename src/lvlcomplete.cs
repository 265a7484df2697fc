/////level complete  and opponent
using UnityEngine;
using System.Collections;

/// <summary>
/// Placed on several trigger objects, each acting by its own GameObject name in OnTriggerEnter; the
/// static fields carry the race result, rewards and times for other scripts.
/// </summary>
public class lvlcomplete : MonoBehaviour {
	
	private bool incresevalue;
	private bool decresvalue;
	/// <summary>
	/// Goes from none to checkingwinner at the finish, then to Hero or Opponent; the camera logic
	/// in Update only acts while it is none.
	/// </summary>
	public static string winneris = "none";

	public static float RewardEarned;
	public static float opponentRewardEarned;
	public static string herocompletedtime="0";
	public static string opponentcompletedtime="0";
	public GameObject herot;
	/// <summary>
	/// Guards the finish handling so that only the first car to reach LevelComplete decides the
	/// result.
	/// </summary>
	public static bool runOnce;
	private bool stopMovingCam;
	// Use this for initialization
	private GameObject theifcar;
	private bool lerptheif;
	private bool lerphero;
	public static bool autocontrol;
	private bool lerphero2;
	public static float ypossCam ;
	public static float zpossCam ;


	/// <summary>
	/// Every instance resets the shared result statics when it starts.
	/// </summary>
	void Start () {
		RewardEarned = 0;
		opponentRewardEarned = 0;
		winneris = "none";
		ypossCam = 0f;
		zpossCam = 0f;
		autocontrol = false;
		Physics.IgnoreLayerCollision(5,4,true);
		}		
		
	// Update is called once per frame
	void Update () {
		

		
// Each lerp flag is set by a trigger and cleared by an Invoke after one second. Because the target
// is recomputed every frame, the car keeps sliding. At deltaTime 1/30 each frame covers 1/60 of
// 28, about 0.47 units.
if (lerptheif) {
			print ("move it aa ");
				theifcar.transform.position = Vector3.Lerp (theifcar.transform.position, new Vector3 (theifcar.transform.position.x, theifcar.transform.position.y, theifcar.transform.position.z - 28f), Time.deltaTime * 0.5f);	
				}
if (lerphero) {
	camfollow.mee.HeroCar.transform.position = Vector3.Lerp (camfollow.mee.HeroCar.transform.position, new Vector3 (camfollow.mee.HeroCar.transform.position.x, camfollow.mee.HeroCar.transform.position.y, camfollow.mee.HeroCar.transform.position.z - 28.3f), Time.deltaTime * 0.3f);	
				}

// Pulls the hero toward the fixed z = -18 instead of a moving target.
if (lerphero2) {
	camfollow.mee.HeroCar.transform.position = Vector3.Lerp (camfollow.mee.HeroCar.transform.position, new Vector3 (camfollow.mee.HeroCar.transform.position.x, camfollow.mee.HeroCar.transform.position.y, -18f), Time.deltaTime * 1f);	
				}


		if(!cameraMovement.inMenu){
		// XAmount climbs 0.04 per frame and reaches 4.4 after 110 frames from 0, which also lifts
		// the stopMovingCam block.
		if(incresevalue){
				if(winneris=="none"){
				camfollow.mee.XAmount += 0.04f;
					
				if(camfollow.mee.XAmount >= 4.4f){
					incresevalue =false;
					stopMovingCam =false;
				}
				}
			}
		// When the opponent's x-speed exceeds 40 and the hero is behind it, the view switches to
		// AllCameras[2] and one decrement is armed.
		if(AllPaths.mee.Thiefs_go[AllPaths.opponentCarIndex].rigidbody.velocity.x > 40){
			
				if(camfollow.mee.HeroCar.transform.position.x < AllPaths.mee.Thiefs_go[AllPaths.opponentCarIndex].transform.position.x && !decresvalue){
					camfollow.mee.CamRef = camfollow.mee.AllCameras[2];
					decresvalue = true;
					camfollow.CamtobeLerp = true;
				}
				
			}
		// Each armed decrement removes 0.2 once and disarms; once XAmount drops below 0,
		// stopMovingCam blocks further decrements.
		if( decresvalue && !stopMovingCam && winneris=="none"){
			if(camfollow.mee.XAmount >=0f){
				
						camfollow.mee.XAmount-=0.2f;
				decresvalue = false;
					}
			else{
				stopMovingCam =true;
			}
		}
		
		  
		} 
		
       
		
		}
		IEnumerator changecam(){

		yield return new WaitForSeconds (2f);
		
		}
	
	/// <summary>
	/// These are the Invoke targets that end the one-second lerps; stoplerphero also clears
	/// autocontrol.
	/// </summary>
	void stoplerp (){
		lerptheif = false;
		}
		void stoplerphero (){
		lerphero = false;
		autocontrol = false;
		}
		void stoplerphero2 (){
		lerphero2 =false;
		}
	  void OnTriggerEnter(Collider obj){
		// Every block below tests this object's own name, so one script serves many differently
		// named triggers.
		if (name == "enemydie") {
			// A die trigger touching ground disables the opponent's gear box and AI, or stalls the
			// hero's engine unless the hero already won.
			if (obj.gameObject.tag == "ground") {
				transform.parent.GetComponent<opponentGearBox> ().enabled = false;
				transform.parent.GetComponent<EnemyAi> ().enabled = false;
			}
		}
		if (name == "herodie") {
			if (obj.gameObject.tag == "ground") {
				if(winneris != "Hero"){
								SpeedometerDallelix.engineStalled = true;
				}
			}
		}

		// The thief or the hero entering this trigger slides toward lower z for one second; the
		// hero's slide also sets autocontrol.
		if (name == "SideMover") {
				if (obj.gameObject.tag == "Theif") {
			print("move it ");
						lerptheif = true;
						theifcar = AllPaths.mee.Thiefs_go [AllPaths.opponentCarIndex];
						Invoke ("stoplerp", 1f);
				}
				
				if (obj.gameObject.tag == "Player") {
					lerphero = true;
					Invoke ("stoplerphero", 1f);
					autocontrol =true;
				}
			
			}
		// Picks the camera by race order: with the hero ahead it uses AllCameras[1] at offset 6,
		// otherwise AllCameras[4] at offset 0.
		if(name == "CamTrigger"){
				if(winneris=="none"){
					   if(camfollow.mee.HeroCar.transform.position.x > AllPaths.mee.Thiefs_go[AllPaths.opponentCarIndex].transform.position.x){
					camfollow.mee.CamRef = camfollow.mee.AllCameras [1] ;
					camfollow.mee.XAmount =6f ;
				   }
					else {
					camfollow.mee.CamRef = camfollow.mee.AllCameras [4] ;
					camfollow.mee.XAmount =0f ;
					}
					camfollow.lerpspeed =1f;
				
			}
			}
		// This and the following camera triggers each pick an AllCameras entry, set XAmount and a
		// lerp speed, and some also switch camer's view flags.
		if(name == "CamTriggerOut"){
			camfollow.mee.CamRef = camfollow.mee.AllCameras [6] ;
			camfollow.mee.XAmount =0f ;
			camfollow.lerpspeed =1.5f;
			camer.camview=false;
			camer.camchange1=true;
			camer.camchange2=false;
			camer.camchange3=false;
			camer.camchange4=false;
			}	

		if(name == "CamTriggerOut1"){
			if(obj.gameObject.tag=="Theif"){

						// Straightens the thief car's rotation as it passes.
						obj.gameObject.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
				}
			}



		if(name == "CamTriggerOutBridge"){
			camfollow.mee.CamRef = camfollow.mee.AllCameras [12] ;
			camfollow.mee.XAmount =0f ;
			camfollow.lerpspeed =0.5f;
			}
		if(name == "CamTriggerback2"){
			camfollow.mee.CamRef = camfollow.mee.AllCameras [13] ;
			camfollow.mee.XAmount =0f ;
			camfollow.lerpspeed =0.5f;
			camer.camchange1=false;
			camer.camchange2=true;
			camer.camchange3=false;
			camer.camchange4=false;
			}
		if(name == "CamTriggerback3"){
			camfollow.mee.CamRef = camfollow.mee.AllCameras [14] ;
			camfollow.mee.XAmount =0f ;
			camfollow.lerpspeed =0.5f;
			}

		if(name == "CamTriggerOut2"){
			camfollow.mee.CamRef = camfollow.mee.AllCameras [10] ;
			camfollow.mee.XAmount =0f ;
			camfollow.lerpspeed =1f;
			camer.camview=false;
			camer.camchange1=false;
			camer.camchange2=false;
			camer.camchange3=true;
			camer.camchange4=false;
			}	




		// Detaches the camera holder, disables the follow camera and activates FlowCamera at the
		// same position and rotation, then moves Incamera under FlowCamera.
		if (name == "CamTriggerOutTotal") {

			AllPaths.mee.camerreffffarjun.gameObject.transform.parent = null;

			camfollow.mee.CamRef = camfollow.mee.AllCameras [11];
			camfollow.mee.XAmount = 6f;
			camfollow.lerpspeed = .5f;
			camfollow.mee.GetComponent<Camera>().enabled =false;
			camfollow.mee.FlowCamera.SetActive(true);

			camfollow.mee.FlowCamera.transform.position = camfollow.mee.gameObject.transform.position;
			camfollow.mee.FlowCamera.transform.rotation = camfollow.mee.gameObject.transform.rotation;

			camfollow.mee.Incamera.transform.parent = camfollow.mee.FlowCamera.transform;

			camer.camview=false;
			camer.camchange1=false;
			camer.camchange2=false;
			camer.camchange3=true;
			camer.camchange4=false;

			}
		
		// Reverses CamTriggerOutTotal by putting the camera holder back under the car animator's
		// parent, and eases the hero to z = -18 for one second.
		if(name == "CamTriggerInTotal"){
					AllPaths.mee.camerreffffarjun.gameObject.transform.parent = carControlls.mee.caranimater.transform.parent;
			camfollow.mee.CamRef = camfollow.mee.AllCameras [1] ;
			camfollow.mee.XAmount =6f ;
				camfollow.camMove = true;
				camer.camview=true;
				camer.camchange1=false;
				camer.camchange2=false;
				camer.camchange3=false;
				camer.camchange4=false;

				lerphero=false;
				lerphero2=true;

				Invoke ("stoplerphero2", 1f);

				
				
			}
		if(name == "CamTriggerIn"){
			camfollow.mee.CamRef = camfollow.mee.AllCameras [7] ;
			camfollow.mee.XAmount =0f ;
			camfollow.lerpspeed =0.5f;
			}
		if(name == "CamTriggerIn1"){
			camfollow.mee.CamRef = camfollow.mee.AllCameras [8] ;
			camfollow.mee.XAmount =0f ;
			camfollow.lerpspeed =0.8f;
			camer.camchange1=true;
			camer.camchange2=false;
			camer.camchange3=false;
			camer.camchange4=false;
			}

			


			
		// The first car to arrive plays the finish sound, shows the sparkles and marks the result
		// as pending before the tag checks.
		if(name == "LevelComplete"){
			if(!runOnce){
						print ("complete level");
				DragRaceLvlComplete.comingfromLFpage=true;
						carControlls.mee.AudioSource1.volume = 1f;
						carControlls.mee.AudioSource1.pitch = 1f;
						carControlls.mee.AudioSource1.clip = camfollow.mee.EngineSounds [6];
						carControlls.mee.AudioSource1.loop = false;
			
						carControlls.mee.AudioSource1.Play ();
			
						print(obj.gameObject.tag+" :lcomplete: ");
				runOnce = true;
				AllPaths.referencesparkleholder.SetActive(true);
				
				winneris ="checkingwinner";
				
				// Any car not tagged Theif is retagged Player, so it counts as the hero below.
				if(obj.gameObject.tag != "Theif" ){
				
						obj.gameObject.tag = "Player";
					}
				
					if(obj.gameObject.tag == "Player"){ 
						// winneris was just set to checkingwinner, so this test passes on the one
						// finish that gets here.
						if(winneris != "Opponent"){
							camfollow.mee.PlayerPosition.gameObject.audio.pitch = 1f;
							camfollow.mee.switchtoSound(camfollow.mee.PlayerPosition.gameObject,12,false,1f);

						winneris ="Hero";
						camfollow.mee.CamRef = camfollow.mee.AllCameras [3];
						camfollow.mee.XAmount =20f;
						StartCoroutine(callnewpage("DragRacingLevelComplete",3f));
							camfollow.lerpspeed =1f;
							
							if(DragRaceMenu.GameModeis == "storymode"){

								print (multiGuiholder_cyviza.currentOpponentNumber+"   ................. "+PlayerPrefs.GetInt(gameEnum.UnlockedLevels));

								// UnlockedLevels only grows when the opponent just beaten is at or
								// past the saved count. Example: with 6 saved, beating index 6
								// saves 7, while replaying index 3 leaves it at 6.
								if(multiGuiholder_cyviza.currentOpponentNumber >= PlayerPrefs.GetInt(gameEnum.UnlockedLevels)){
										PlayerPrefs.SetInt(gameEnum.UnlockedLevels, PlayerPrefs.GetInt(gameEnum.UnlockedLevels)+1);
									}
																
							DragRaceMenu.OpponentsClearedNum = PlayerPrefs.GetInt(gameEnum.UnlockedLevels);
							print (DragRaceMenu.OpponentsClearedNum+" cleared track "+(DragRaceMenu.OpponentsClearedNum%5));
							
                            // The story reward is this opponent's table entry, and the opponent is
                            // credited half of it.
                            DragRaceMenu.TotalCoins 		+= DragRaceMenu.storyModeRewards[multiGuiholder_cyviza.currentOpponentNumber];
								RewardEarned 		= DragRaceMenu.storyModeRewards[multiGuiholder_cyviza.currentOpponentNumber];
								opponentRewardEarned = RewardEarned / 2;
							
							// Every fifth unlock flags a cleared stage and raises StagesCleared
							// until StagesCleared × 5 reaches the count; for example, 10 cleared
							// with StagesCleared at 1 brings it to 2.
							if(DragRaceMenu.OpponentsClearedNum %5 == 0){
								selectOpponent.IsStageCleared = true;

								while(DragRaceMenu.OpponentsClearedNum > DragRaceMenu.StagesCleared * 5){
								 DragRaceMenu.StagesCleared++;
								}
							}
							}else if(DragRaceMenu.GameModeis == "quickrace"){
								// Quick race pays 5000 while Newuser is at most 2, otherwise
								// (timesclicked + 1.5) × 1000, so 2 clicks pay 3500.
								if(PlayerPrefs.GetInt(gameEnum.Newuser) <= 2){
									DragRaceMenu.TotalCoins +=5000;
									RewardEarned =5000;
								}else{
								DragRaceMenu.TotalCoins 		+= (DragRacingUpgrade.mee.timesclicked + 1.5f)*1000;
									RewardEarned 		=(DragRacingUpgrade.mee.timesclicked + 1.5f)*1000;
								}
								opponentRewardEarned = RewardEarned / 2;
							}
							
							
							// Coins are saved right away, before the results scene loads.
							PlayerPrefs.SetInt(gameEnum.DTotalCoins, int.Parse("" + DragRaceMenu.TotalCoins));
							
							herocompletedtime = camfollow.mee.texta;
								// Loser's time is derived from the clock: 5 s added for the
								// opponent, 10 s for the hero, carried into the minutes: 58 shows
								// as 1:03.
								opponentcompletedtime=string.Format("{0}:{1:00}", camfollow.displayMinutes+(camfollow.displaySeconds+5)/60, (camfollow.displaySeconds+5)%60);
						}
							
							} else if (obj.gameObject.tag == "Theif") {

							// The thief wins only if the hero has not already won; it earns 2000
							// and the hero earns 0.
							if(winneris != "Hero"){
								print (" opponent won");
								winneris ="Opponent";
								camfollow.mee.CamRef = camfollow.mee.AllCameras[4];
								camfollow.mee.XAmount=-10f;
								camfollow.lerpspeed =2f;
								StartCoroutine(callnewpage("DragRacingLevelComplete",3f));
								RewardEarned = 0;
								opponentRewardEarned = 2000;
							
							opponentcompletedtime = camfollow.mee.texta;
							herocompletedtime=string.Format("{0}:{1:00}", camfollow.displayMinutes+(camfollow.displaySeconds+10)/60, (camfollow.displaySeconds+10)%60);

							}
							
							
						}

						// After 2 s the flag moves in from x 18.3, y 25 over 0.5 s, and the flag
						// camera turns on.
						Invoke("moveFlag",2);
				}
			
			
			}
			

		}
	
	void moveFlag(){
				iTween.MoveFrom(camfollow.mee.flag.gameObject, iTween.Hash("x", 18.3f, "y", 25, "time", .5f,"easetype", "linear"));
				camfollow.mee.flagcamera.SetActive(true);
			

	}
	/// <summary>
	/// These store tweened camera y and z values in the statics that Start resets.
	/// </summary>
	void tweenOnUpdateCallBack(int newValue)
	{
		ypossCam = newValue;
		
	}


	void tweenOnUpdateCallBackz(int newValue)
	{
		zpossCam = newValue;	
	}

	/// <summary>
	/// Both outcomes load the results scene after 3 s.
	/// </summary>
	IEnumerator callnewpage(string levelName,float delay){
		yield return new WaitForSeconds(delay);
		
		Application.LoadLevel(levelName);
	}
	/// <summary>
	/// After 1 s this switches to AllCameras[3] and restores normal time scale.
	/// </summary>
	IEnumerator Movecamera(){
		
		yield return new WaitForSeconds(1f);
		
		camfollow.mee.CamRef = camfollow.mee.AllCameras [3] ;
		camfollow.lerpspeed = 1f;
		Time.timeScale = 1;
		
		
	}

}
