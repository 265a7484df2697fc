/*
 * Shows a loading screen with a hint or reward message and a spinning wheel, then switches to the
 * scene named by the static levelName. Start picks the message from the game-mode and
 * car-selection flags and resets some shared flags. It then starts a coroutine that sets loadNow
 * after 0.1 s, and from then on Update loads the level once Unity reports it fully available.
 * Callers set levelName before loading this scene, as carControlls.callnewpage does.
 */
using UnityEngine;
using System.Collections;
public class Loading : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scenes; Start clears it so a true left from an earlier loading screen
    /// cannot trigger the load at once.
    /// </summary>
    public  static bool loadNow;
    public GUIText hint_txt;
    static public string levelName=string.Empty;
    int randomNum;
    float angle=0;
    string[] Notes={ "CHANGE THE GEAR WHEN GREEN LIGHTS TURNS ON FOR PERFECT SHIFT", 
                        "BEAT THE BOSS RACE IN  STORY MODE TO GET MORE BOUNTY.",
                        "COUSTMIZE YOUR CARS WITH COLOURS,VINYLS AND RIMS",
                        "UPGRADE YOUR CAR TO WIN THE RACES",
                        "REWARD VALUE INCREASES WITH THE CAR YOU HAVE BEEN SELCTED IN QUICK RACE",
                        "TIMING IS IMPORTANT, SHIFT GEAR WHEN LIGHT TURNS INTO GREEN",
                        "BE ALERT TO SHIFT GEAR WHEN BLUE LIGHT TURNS ON",
                        "TRY TO AVOID OVERLAOD,THIS WILL REDUCE YOUR CAR PERFORMANCE",
                        "PERFECT SHIFTS MAKES YOU EARN MORE COINS",
                        "UNABLE TO PLAY THE GAME? PRACTICE GAME CONTROLS IN LEARN SESSION",
                        "EVERY PERFECT SHIFT GIVES YOU $200",
                        "EVERY GOOD SHIFT GIVES YOU $100",
                        "IN QUICK RACE REWARDS WILL BE AWARDED BASED ON YOUR CAR SELECTION"
                    };
    public Texture2D wheelTexture;
    public Rect wheelPosition;
    bool showRotater=false;

    void Start ()
    {
        if(DragRaceMenu.GameModeis=="storymode" && DragRacingUpgrade.carselected && !DragRaceLvlComplete.comingfromLFpage && levelName=="MainGame"){
           hint_txt.fontSize=Screen.width / 25;
           // The story reward is looked up in storyModeRewards by the current opponent number.
           hint_txt.text="REWARD FOR THIS RACE IS  $" + DragRaceMenu.storyModeRewards[multiGuiholder_cyviza.currentOpponentNumber];
           hint_txt.guiText.color=new Color(1f,0.931f,0f,1f);
        }
        else if(DragRaceMenu.GameModeis=="quickrace"  && DragRacingUpgrade.carselected && !DragRaceLvlComplete.comingfromLFpage && levelName=="MainGame"){
           hint_txt.fontSize=Screen.width / 25;
             // The quick-race reward grows with the selected car index: timesclicked 0 gives
             // (0+1.5)*1000 = 1500, and 2 gives 3500.
             hint_txt.text="REWARD FOR THIS RACE IS  $"+(DragRacingUpgrade.mee.timesclicked+1.5f)*1000;
            hint_txt.guiText.color=new Color(1f,0.931f,0f,1f);
        }
        else if(DragRaceMenu.GameModeis=="none"  && DragRacingUpgrade.carselected){
            hint_txt.fontSize=Screen.width / 35;
            randomNum = UnityEngine.Random.Range(0, Notes.Length);
            hint_txt.text="YOU MUST SELECT A GAME MODE TO START THE RACE.";
        }
        else{
            hint_txt.fontSize=Screen.width / 35;
            // The integer Random.Range excludes its upper bound, so randomNum is 0..12 and always
            // a valid index into the 13 Notes.
            randomNum = UnityEngine.Random.Range(0, Notes.Length);
            hint_txt.text=string.Empty + Notes[randomNum];
        }

        // Cleared only after the checks above, so the flag suppresses the reward message for this
        // one loading screen.
        DragRaceLvlComplete.comingfromLFpage=false;
        lvlcomplete.winneris="none";
        loadNow=false;
        StartCoroutine("loadLevel");
        // The wheel square sits at two thirds of the width and half the height and is one twelfth
        // of the width on each side; a 1200 px wide screen gives a 100 px square at x 800.
        wheelPosition=new Rect(Screen.width/1.5f ,Screen.height/2 , Screen.width/12,Screen.width/12);
    }

    void Update(){
        // GetStreamProgressForLevel returns 1 once the level's data is fully available, so the
        // load waits for both the delay and the data.
        if (loadNow && Application.GetStreamProgressForLevel(levelName)==1)
        {
            Application.LoadLevel(levelName);
        }
    }

    IEnumerator loadLevel ()
    {
        yield return new WaitForSeconds(0.1f);
        loadNow = true;
    }

    void OnGUI(){
            // Adds 200 degrees per second of frame time on every OnGUI call; OnGUI can run more
            // than once per frame, so the wheel may turn faster than that.
            angle+=100*Time.deltaTime*2;
            // The matrix is saved and restored so the rotation applies only to the wheel texture.
            Matrix4x4 originalMatrix = GUI.matrix;
            GUIUtility.RotateAroundPivot(angle,wheelPosition.center);
            GUI.DrawTexture(wheelPosition,wheelTexture);
            GUI.matrix = originalMatrix;
    }
}
