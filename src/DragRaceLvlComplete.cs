/*
 * Runs the post-race results screen. Start reads the static race outcome left by the race, picks
 * the win, loss or other title and the trophy position, fills both scoreboards, and schedules
 * delayed page actions and one-time tutorial popups. Update then turns taps into scene loads
 * through the loading scene. The static failCount also records popup state: 0 or 1 means no popup
 * is open and the main buttons respond, 2 means the repeated-loss offer is open, and 3 to 6 mark
 * which tutorial popup is showing. The PlayerPrefs Newuser counter moves from practice to quick
 * race to story mode, so each tutorial popup appears once.
 */
using UnityEngine;

public class DragRaceLvlComplete : MonoBehaviour
{
    GUITexture menu_bg,home_gui,store_gui,play_gui,youwon,youlost,enginestalled,box1,box2,fshare,stage1btn;
    public GUITexture moregames_gui;
    public GUIText PlayerNameIs;
    public GUIText OpponentNameIs;

    public GUIText[] scoreboardTexts;
    public GUIText[] scoreboardTextsValues;

    public GameObject[] pagetitle;

    GUITexture trophy;

    public Texture[] GameModeImage;
    public GUITexture GameTexture;

    GUITexture add_coins;

    public GameObject flaganim;

    /// <summary>
    /// Static, so it keeps its value from race to race. Story-mode losses count up here and a story
    /// win resets it to 0. Values 3 to 6 are popup codes written by the callpopups methods.
    /// </summary>
    public static int failCount=0;

    public GUITexture popUp2,popUp1,popUp3,popUp4,popUp5;
    public GUITexture buyGui;
    public GUITexture transparentGui;
    public GUITexture closeGui;
    public GUITexture ok_gui;

    public static bool comingfromLFpage;
    /// <summary>
    /// Becomes "lvlComplete" only on a story win that finishes a stage. Any other story win resets
    /// it to "none".
    /// </summary>
    public static string comingforNew="none";
    void Start()
    {

        comingfromLFpage = true;
        // Every popup starts hidden, so only the ones chosen later in Start ever appear.
        popUp2.enabled=false;
        buyGui.enabled=false;
        closeGui.enabled=false;
        popUp1.enabled=false;
        popUp3.enabled=false;
        popUp4.enabled=false;
        popUp5.enabled=false;
        ok_gui.enabled=false;
        iTween.MoveTo(flaganim.gameObject,iTween.Hash("x",18.3f,"y",25f,"delay",1f,"time",0.3f,"easetype","linear"));
      
        audio.clip = DragRaceMenu.mee.allSounds[14];
        audio.loop = true;
        audio.Play();

        DragRaceMenu.nameenetered = true;
        
        // Integer division ties the text size to the screen width. For example, 1280 / 30 gives
        // 42.
        PlayerNameIs.fontSize = Screen.width / 30;
        OpponentNameIs.fontSize = Screen.width / 30;

        menu_bg = GUIUtils.FindAndFit("menu_bg");
        home_gui = GUIUtils.FindAndFit("home_gui");
        store_gui = GUIUtils.FindAndFit("store_gui");
        play_gui = GUIUtils.FindAndFit("play_gui");
        youwon = GUIUtils.FindAndFit("youwon");
        youlost = GUIUtils.FindAndFit("youlost");
        enginestalled = GUIUtils.FindAndFit("enginestalled");
        box1 = GUIUtils.FindAndFit("box1");
        box2 = GUIUtils.FindAndFit("box2");
        fshare = GUIUtils.FindAndFit("fshare");
        trophy = GUIUtils.FindAndFit("trophy");
        add_coins = GUIUtils.FindAndFit("add_coins");

        // All titles are hidden first, then exactly one is shown. Index 0 is the win title, 1 is
        // the loss title, and 2 covers any result that is neither "Hero" nor "Opponent".
        foreach (GameObject pt in pagetitle)
        {
            pt.SetActive(false);
        }
        
        if (lvlcomplete.winneris == "Hero")
        {
            comingfromLFpage = true;
           
            pagetitle[0].SetActive(true);
            trophy.transform.position = new Vector3(0.46f+0.14f, 0.5f+0.12f, 0.2f);
            if (DragRaceMenu.GameModeis == "storymode")
            {
                comingforNew = "none";
                failCount = 0;
                print(DragRaceMenu.OpponentsClearedNum % 5 + " clearedd numm _____" + DragRaceMenu.OpponentsClearedNum);
                print (multiGuiholder_cyviza.currentOpponentNumber);
                // The opponent index starts at zero. Index 4 gives (4+1) % 5 == 0, so the fifth,
                // tenth and later fifth opponents each end a stage.
                if ((multiGuiholder_cyviza.currentOpponentNumber+1) % 5 == 0)  // 5 opponents are a stage
                {
                    comingforNew="lvlComplete";
                }
            }
            Invoke("calladd1", 1.48f);
        }
        else if (lvlcomplete.winneris == "Opponent")
        {
            comingfromLFpage = true;
            Invoke("calladd2", 1.52f);
            pagetitle[1].SetActive(true);
            trophy.transform.position = new Vector3(0.12f, 0.5f + 0.12f, 0.2f);
            if (DragRaceMenu.GameModeis == "storymode")
            {
                failCount += 1;

                // A second story loss in a row, with no win between, opens the offer popup with
                // its close and buy buttons. While failCount is 2 or more, the main buttons in
                // Update are ignored.
                if (failCount >= 2)
                {
                    // Sliding the overlay to x 0 puts it over the screen behind a popup.
                    // Dismissing a popup slides it back to x 1.
                    iTween.MoveTo(transparentGui.gameObject, iTween.Hash("x", 0, "delay", 0f, "time", 0.3f, "easetype", "linear"));
                    Invoke("callpopups",1.45f);
                }
            }

        }
        else
        {
            comingfromLFpage = true;
            Invoke("calladd1", 1.46f);
            pagetitle[2].SetActive(true);
            trophy.transform.position = new Vector3(0.12f, 0.5f + 0.12f, 0.2f);
            
        }
        // Newuser value 1 is set after the practice tutorial. The quick-race popup advances it to
        // 2, and story mode later advances 2 to 3. Each stage shows only once per install.
        if (DragRaceMenu.GameModeis == "quickrace")
        {
            print("quick race  now 2");
            if (PlayerPrefs.GetInt(gameEnum.Newuser) == 1)
            {
                PlayerPrefs.SetInt(gameEnum.Newuser, 2);
                iTween.MoveTo(transparentGui.gameObject, iTween.Hash("x", 0, "delay", 0, "time", 0.3f, "easetype", "linear"));
                Invoke("callpopups2",1.42f);
            }
        }
        // tournamentNumber is used directly as an index, so it must be below GameModeImage.Length.
        GameTexture.guiTexture.texture = GameModeImage[DragRaceMenu.tournamentNumber];

        if (DragRaceMenu.GameModeis == "practice")
        {
            if (PlayerPrefs.GetInt(gameEnum.Newuser) == 0)
            {
                PlayerPrefs.SetInt(gameEnum.Newuser, 1);
                iTween.MoveTo(transparentGui.gameObject, iTween.Hash("x", 0, "delay", 0f, "time", 0.3f, "easetype", "linear"));
                Invoke("callpopups1",1.1f);

            }
        }

        if (DragRaceMenu.GameModeis == "storymode")
        {
            print(DragRaceMenu.OpponentsClearedNum + " stage playing " + DragRaceMenu.StagesCleared);
            if(PlayerPrefs.GetInt(gameEnum.Newuser)==2)
            {
                PlayerPrefs.SetInt(gameEnum.Newuser, 3);
                iTween.MoveTo(transparentGui.gameObject, iTween.Hash("x", 0, "delay", 0f, "time", 0.3f, "easetype", "linear"));
                Invoke("callpopups4", 1.1f);

            }
        }

        foreach (GUIText t in scoreboardTexts)
        {
            t.fontSize = Screen.width / 35;
        }
        foreach (GUIText t in scoreboardTextsValues)
        {
            t.fontSize = Screen.width / 25;
        }
        scoreboardTexts[0].text = "Time";
        scoreboardTextsValues[0].text = "" + lvlcomplete.herocompletedtime;

        scoreboardTexts[1].text = "Speed";
        scoreboardTextsValues[1].text = "" + carControlls.MaxSpeedGained;

        scoreboardTexts[2].text = "Good Shifts";
        // Each good shift is shown as $100 and each perfect shift as $200. For example, 3 good
        // shifts show "$300".
        scoreboardTextsValues[2].text = "$" + multitouch.goodshiftCount * 100;

        scoreboardTexts[3].text = "Perfect Shifts";
        scoreboardTextsValues[3].text = "$" + multitouch.perfectshiftCount * 200;

        scoreboardTexts[4].text = "Reward $" + lvlcomplete.RewardEarned;
        scoreboardTexts[5].text = "$" + DragRaceMenu.TotalCoins;





        // With integer arguments the upper bound is excluded, so these give 1 and 3 every time.
        int opponentGoodShifts = UnityEngine.Random.Range(1,2);
        int opponentPerfectShifts = UnityEngine.Random.Range(3,4);



        scoreboardTexts[6].text = "Time";
        scoreboardTextsValues[4].text = "" + lvlcomplete.opponentcompletedtime;

        scoreboardTexts[7].text = "Speed";
        scoreboardTextsValues[5].text = "" + EnemyAi.Maxenemyspeed;

        scoreboardTexts[8].text = "Good Shifts";
        scoreboardTextsValues[6].text = "" + opponentGoodShifts;

        scoreboardTexts[9].text = "Perfect Shifts";
        scoreboardTextsValues[7].text = "" + opponentPerfectShifts;


        scoreboardTexts[10].text = "Reward $" + lvlcomplete.opponentRewardEarned;





    }

    /// <summary>
    /// Both methods are scheduled with Invoke in Start, about 1.5 seconds after the screen opens.
    /// This one handles wins and other outcomes, and calladd2 handles losses. Each runs only when
    /// the gameConfigs.mee instance exists.
    /// </summary>
    void calladd1()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
        }
    }
    void calladd2()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
        }
    }
    /// <summary>
    /// Each tutorial popup stores its own code in failCount (3 to 6). The code keeps the main
    /// buttons locked and tells the OK handler where to go next.
    /// </summary>
    void callpopups4()
    {
        failCount = 6;
        popUp5.enabled=true;
        ok_gui.enabled = true;

    }
    void callpopups3()
    {
        failCount = 5;
        popUp4.enabled = true;
        ok_gui.enabled = true;

    }
    void callpopups2()
    {
        failCount = 4;
        popUp3.enabled=true;
        ok_gui.enabled = true;

    }

    void callpopups1()
    {
        failCount = 3;
        popUp1.enabled = true;
        ok_gui.enabled = true;
    }
    void callpopups()
    {
        popUp2.enabled = true;
        closeGui.enabled = true;
        buyGui.enabled = true;
    }



    void Update()
    {
        // The main buttons respond only while no popup is open, that is, while failCount is 0 or
        // 1. One tap can match more than one rect, and each match runs its own load.
        if (Input.GetMouseButtonDown(0) && failCount <= 1)
        {
            print("storegui " + store_gui);
            if (store_gui.guiTexture.GetScreenRect().Contains(Input.mousePosition))
            {
                DragRaceMenu.comingfor = "Storepage";
                Loading.levelName = "DragRacingMenu";
                Application.LoadLevel("loading");
            }

            if (home_gui.guiTexture.GetScreenRect().Contains(Input.mousePosition))
            {
                DragRaceMenu.comingfor = "homepage";
                Loading.levelName = "DragRacingMenu";
                Application.LoadLevel("loading");
            }

            if (play_gui.guiTexture.GetScreenRect().Contains(Input.mousePosition))
            {
                
                // Story mode continues to opponent selection. Practice returns to the game-mode
                // menu. Other modes go to the upgrade scene only when Newuser is exactly 2, which
                // is the state right after the quick-race tutorial, and otherwise go to the menu.
                if (DragRaceMenu.GameModeis == "storymode")
                {
                    Loading.levelName = "DragRaceSelectRacer";
                    Application.LoadLevel("loading");
                }
                else if (DragRaceMenu.GameModeis == "practice")
                {
                    DragRaceMenu.comingfor = "gamemode";
                    Loading.levelName = "DragRacingMenu";
                    Application.LoadLevel("loading");
                    DragRacingUpgrade.carselected = false;

                }
                else
                {
                    DragRacingUpgrade.carselected = false;
                    if (PlayerPrefs.GetInt(gameEnum.Newuser) == 2)
                    {
                        Loading.levelName = "DragRacingUpgrade";
                        Application.LoadLevel("loading");
                    }
                    else
                    {
                        DragRaceMenu.comingfor = "gamemode";
                        Loading.levelName = "DragRacingMenu";
                        Application.LoadLevel("loading");
                    }
                    
                }
            }


            // The add-coins shortcut opens the store through the menu scene, and only while its
            // texture is enabled.
            if (add_coins.guiTexture.GetScreenRect().Contains(Input.mousePosition) && add_coins.enabled)
            {
                DragRaceMenu.comingfor = "Storepage";
                Loading.levelName = "DragRacingMenu";
                Application.LoadLevel("loading");
            }

            if (moregames_gui.guiTexture.GetScreenRect().Contains(Input.mousePosition))
            {
                gameConfigs.moreGames();

             
            }
            if (fshare.guiTexture.GetScreenRect().Contains(Input.mousePosition))
            {
                GameConfigs2015.shareNew();
            }


        }




        // This block runs whatever failCount holds, so open popups can always be closed. The
        // enabled checks make sure only buttons currently shown react.
        if (Input.GetMouseButtonDown(0))
        {
            // Closing the offer and buying from it both reset failCount to 0, which unlocks the
            // main buttons and restarts the loss count.
            if (closeGui.guiTexture.GetScreenRect().Contains(Input.mousePosition)&& closeGui.enabled)
            {
                iTween.MoveTo(transparentGui.gameObject, iTween.Hash("x", 1, "delay", 0, "time", 0.3f, "easetype", "linear"));
                popUp2.enabled = false;
                closeGui.enabled = false;
                buyGui.enabled = false;
                failCount = 0;
            }

            if (buyGui.guiTexture.GetScreenRect().Contains(Input.mousePosition) && buyGui.enabled)
            {
                iTween.MoveTo(transparentGui.gameObject, iTween.Hash("x", 1, "delay", 0, "time", 0.3f, "easetype", "linear"));
                popUp2.enabled = false;
                closeGui.enabled = false;
                buyGui.enabled = false;
                failCount = 0;

                Loading.levelName = "DragRacingUpgrade";
                Application.LoadLevel("loading");

              
            }
            if (ok_gui.guiTexture.GetScreenRect().Contains(Input.mousePosition) && ok_gui.enabled)
            {
                // Codes 4 and 5 only set the next target scene to the upgrade scene here. The
                // loading scene is requested further down.
                if(failCount==4 || failCount == 5)
                {
                    Loading.levelName = "DragRacingUpgrade";
                }
                else
                {
                    DragRaceMenu.comingfor = "gamemode";
                    Loading.levelName = "DragRacingMenu";
                    Application.LoadLevel("loading");

                }
                iTween.PunchScale(ok_gui.transform.guiTexture.gameObject, iTween.Hash("x", 0.05f, "y", 0.05f, "time", 1));
                iTween.MoveTo(transparentGui.gameObject, iTween.Hash("x", 1, "delay", 0, "time", 0.3f, "easetype", "linear"));
                popUp1.enabled = false;
                popUp3.enabled = false;
                popUp4.enabled = false;
                popUp5.enabled = false;
                ok_gui.enabled = false;
                // The popup code is copied before failCount is cleared, because the check below
                // still needs it.
                int shownPopup = failCount;
                failCount = 0;
                multitouch.learnMode = false;
                // Every popup except the story tutorial (code 6) switches the mode to quick race
                // and requests the loading scene again. For example, the quick-race tutorial (code
                // 4) then goes to the upgrade scene as a quick race.
                if (shownPopup != 6)
                {
                    DragRaceMenu.GameModeis = "quickrace";
                    Application.LoadLevel("loading");
                }

    
            }
        }



    }




}
