/*
 * Sets up one opponent button on the select-opponent screen and starts a race when the button is
 * tapped. Start derives a 1-based opponent number from the object's name, its tag and the current
 * stage. It then compares that number with the saved cleared count to pick a cleared, next or
 * locked texture. A tap on an unlocked button shows only that opponent's car. After 0.8 s,
 * startgame records the opponent and track in statics and calls selectOpponent.startTrack.
 */
using UnityEngine;

public class multiGuiholder_cyviza : MonoBehaviour {

	// Use this for initialization
	public Texture2D[] multi_texture;
    /// <summary>
    /// Ranges from 1 to 20 across all stages; the boss of each stage is 5, 10, 15 or 20.
    /// </summary>
    int opponentNumber;
	public static GameObject prevObject;

	public static multiGuiholder_cyviza mee = null;
	public static int currentOpponentNumber;

    /// <summary>
    /// Track per opponent, indexed by opponentNumber - 1; for example, opponent 12 reads entry 11
    /// and races track 4.
    /// </summary>
    int[] trackNumber = new int[] { 0, 4, 1, 0, 2, 1, 0, 3, 2, 4, 2, 4, 2, 1, 0, 1, 2, 0, 4, 2 };
	void Start () {
	mee = this;
	    // The name after its first 8 characters holds the opponent's number within its stage; boss
	    // buttons (tagged Theif) skip 9 characters and are fixed at 5.
	    string numRem = this.transform.name.Substring(8,this.transform.name.Length - 8);
        
        if(this.tag =="Theif"){
			
        numRem = this.transform.name.Substring(9, this.transform.name.Length - 9);		
			if(this.tag =="Theif"){
			opponentNumber = 5;
			}
		}else

        
            opponentNumber = int.Parse(numRem);
		
		// Stage offset: in stage 3 a button whose suffix parses to 2 becomes opponent 12, and the
		// boss becomes 15.
		if(DragRaceMenu.comingfor == "stage2btn"){
			opponentNumber += 5;
			if(this.tag == "Theif"){
				opponentNumber = 10;
			}
		}else if(DragRaceMenu.comingfor == "stage3btn"){
			opponentNumber += 10;
			if(this.tag == "Theif"){
				opponentNumber = 15;
			}
		}else if(DragRaceMenu.comingfor == "stage4btn"){
			opponentNumber += 15;
			if(this.tag == "Theif"){
				opponentNumber = 20;
			}
		}
		
		// Progress is read from the saved UnlockedLevels, the same value lvlcomplete raises after
		// a story win.
		DragRaceMenu.OpponentsClearedNum  		     = PlayerPrefs.GetInt(gameEnum.UnlockedLevels);
		
			if(this.transform.name == "stage"+DragRaceMenu.tournamentNumber+"btnboss" && opponentNumber >= DragRaceMenu.OpponentsClearedNum)
			{
					 prevObject = this.gameObject;						
				print(prevObject.name + "  ____***** name"+opponentNumber);
		}	
		

		//*********** set textures of cars on select opponents ,locked,unlocked *********************************
		if(DragRaceMenu.OpponentsClearedNum >= opponentNumber){
				this.transform.guiTexture.texture =multi_texture[2];
		}else if( DragRaceMenu.OpponentsClearedNum == opponentNumber-1){
				this.transform.guiTexture.texture = multi_texture[1];
			prevObject =this.gameObject;
			}else{
				this.transform.guiTexture.texture =multi_texture[0];
			}

		}

	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown () {
	
			print(DragRaceMenu.OpponentsClearedNum + " clearedd ?? ::" + opponentNumber);
		// Only cleared opponents and the next one respond; with 6 cleared, opponents 1–7 can be
		// tapped.
		if(DragRaceMenu.OpponentsClearedNum >= opponentNumber-1){
				print(DragRaceMenu.OpponentsClearedNum + " clearedd ::" + guiTexture.texture);
			
			
			
			
				print (DragRaceMenu.comingfor + "  start level "+this.name);
				
				iTween.PunchScale(this.transform.guiTexture.gameObject, iTween.Hash("x", .05f, "y", .05f,"time",1));

				if(DragRaceMenu.OpponentsClearedNum >= 5 && DragRaceMenu.comingfor == "stage1btn" )
				{
                    prevObject = GameObject.Find("stage1btnboss");

					prevObject.name = "stage1btnboss";
				}if(DragRaceMenu.OpponentsClearedNum >= 10 && DragRaceMenu.comingfor == "stage2btn" )
				{
				prevObject = GameObject.Find("stage2btnboss");

					prevObject.name = "stage2btnboss";
				}if(DragRaceMenu.OpponentsClearedNum >= 15 && DragRaceMenu.comingfor == "stage3btn" )
				{
				prevObject = GameObject.Find("stage3btnboss");

					prevObject.name = "stage3btnboss";
				}if(DragRaceMenu.OpponentsClearedNum >= 20 && DragRaceMenu.comingfor == "stage4btn" )
				{
				prevObject = GameObject.Find("stage4btnboss");

					prevObject.name = "stage4btnboss";
				}
				
				
				this.transform.guiTexture.texture = multi_texture[1];
				prevObject =this.gameObject;

                // All opponent cars are hidden and only the chosen one is shown, indexed by
                // opponentNumber - 1.
                foreach (GameObject g in selectOpponent.mee.AllCarsOpponents)
                {
                    g.SetActive(false);
                }
            selectOpponent.mee.AllCarsOpponents[opponentNumber-1].SetActive(true);

            print ("opponent to be played "+opponentNumber);
            Invoke("startgame",0.8f);
		}
	}
	
	
	void startgame () {


        // Stored 0-based; lvlcomplete uses it to index storyModeRewards and to compare against
        // UnlockedLevels.
        currentOpponentNumber = opponentNumber - 1;
        AllPaths.trackIndex = trackNumber[opponentNumber - 1];

        print ("current opponent number "+currentOpponentNumber);
		// The opponent tapped is raced, whether or not a stage was just cleared.
		selectOpponent.IsStageCleared = false;
		selectOpponent.mee.startTrack();
			
			
			}

}
