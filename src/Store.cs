/*
 * Runs an in-game store screen that sells products through Google Play billing, using the Prime31
 * GoogleIAB plugin, and records what the player owns in PlayerPrefs. Start registers the billing
 * handlers and queries inventory. Both the inventory and purchase callbacks set saved flags, and
 * checkLocks then hides the button of each owned product. Every mouse press goes to
 * MovementControl, which hit-tests the buttons. A purchase starts only on the buy screen while no
 * billing request is pending, and every billing callback clears that pending state. Three free
 * coin rewards (like, share, download) are paid by delayed Invoke calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class Store : MonoBehaviour
{
	GUITexture StoreBg, Stitle, alllevels, alltrucks, backbutton,dummybg;
	/// <summary>
	/// Buttons hit-tested in MovementControl and hidden by checkLocks once owned; a null one makes
	/// those calls throw.
	/// </summary>
	public GUITexture noads, pack1, pack2, pack3, pack4, alllevels_btn, allcars_btn;
	
	/// <summary>
	/// Static and set outside this class; free-reward taps count only while it is true.
	/// </summary>
	public static bool Inminiscreen=false;
	private int nextlevel;
    /// <summary>
    /// True from the moment a purchase is requested until any billing callback resets it, so
    /// further purchase taps are ignored meanwhile.
    /// </summary>
    private bool onTimeclick;
	
	
	public GUITexture like_free;
	public GUITexture share_free;
	public GUITexture download_free;
	public static bool InbuyScreen;
	/// <summary>
	/// Static flags that stop a second tap from scheduling a second reward before the delayed
	/// Invoke has run and saved its PlayerPrefs flag.
	/// </summary>
	public static bool addedLikeMoney;
    public static bool addedShareMoney;
    public static bool addedDownloadMoney;
	
	/// <summary>
	/// Set in Start, so it refers to the most recently started Store.
	/// </summary>
	public static Store mee;

    /// <summary>
    /// Queried in Start and on purchase failure; each string must match the productId comparisons
    /// in the callbacks exactly.
    /// </summary>
    string[] allSkus = new string[]
        {
           "com.integer.dragracing2015.noads",
            "com.integer.dragracing2015.40kcash",
            "com.integer.dragracing2015.80kcash",
			"com.integer.dragracing2015.300kcash",
			"com.integer.dragracing2015.650kcash",
			"com.integer.dragracing2015.alllevels", "com.integer.dragracing2015.allcars"
           
        };
	GUITexture shadow1, lockTex1, lockTex3;
	Vector3 alllevelsPos=new Vector3 (0.5f, 0.06f, 1);
	GUITexture buybutton,buybutton1;
	/// <summary>
	/// Appended to the store-page URI opened by the download reward.
	/// </summary>
	string gameID="com.integer.dragracing2015";

	GUITexture mgames;
	bool mgamesclicked;
	void Start ()
	{
		mee = this;
		// Hides already-owned products from saved flags right away, before billing answers.
		checkLocks ();
		
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key);
		
		// Listen to buying events
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        onTimeclick = false;
        // Its success handler writes flags for owned products and re-runs checkLocks.
        GoogleIAB.queryInventory(allSkus);
	}

	void OnDestroy ()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}

	void Update ()
	{	if(Input.GetMouseButtonDown(0))
		{
			// Clicks are ignored while the more-games view is showing.
			if(!WebViewTest.ismoreGamesShowing)
			{
				// Input.mousePosition is a Vector3 and converts implicitly to Vector2, dropping z.
				MovementControl(Input.mousePosition);
			}
					
		}
		
	}
	void MovementControl (Vector2 position)
	{
		
		// Every branch tests !onTimeclick, so one click starts at most one purchase; when buttons
		// overlap, the first matching branch wins.
		if (noads.GetScreenRect ().Contains (position) && !onTimeclick && InbuyScreen) {
			print ("No adsss");  

			// The payload is handed to billing, which stores it with the purchase and returns it.
			GoogleIAB.purchaseProduct ("com.integer.dragracing2015.noads", "payload that gets stored and returned");

			onTimeclick = true;
		}
		if (pack1.GetScreenRect ().Contains (position) && !onTimeclick && InbuyScreen) {
			
			GoogleIAB.purchaseProduct ("com.integer.dragracing2015.40kcash", "payload that gets stored and returned");
			
            onTimeclick = true;
		}
		if (pack2.GetScreenRect ().Contains (position) && !onTimeclick && InbuyScreen) {
			
			GoogleIAB.purchaseProduct ("com.integer.dragracing2015.80kcash", "payload that gets stored and returned");
			
            onTimeclick = true;
		}
		if (pack3.GetScreenRect ().Contains (position) && !onTimeclick && InbuyScreen) {
			
			GoogleIAB.purchaseProduct ("com.integer.dragracing2015.300kcash", "payload that gets stored and returned");
			
            onTimeclick = true;
		}
		if (pack4.GetScreenRect ().Contains (position) && !onTimeclick && InbuyScreen) {
			
			GoogleIAB.purchaseProduct ("com.integer.dragracing2015.650kcash", "payload that gets stored and returned");
			
            onTimeclick = true;
		}
		
		if (alllevels_btn.GetScreenRect ().Contains (position) && !onTimeclick && InbuyScreen) {
			
			GoogleIAB.purchaseProduct ("com.integer.dragracing2015.alllevels", "payload that gets stored and returned");
			
            onTimeclick = true;
		}
		
		if (allcars_btn.GetScreenRect ().Contains (position) && !onTimeclick && InbuyScreen) {
			
			GoogleIAB.purchaseProduct ("com.integer.dragracing2015.allcars", "payload that gets stored and returned");
		
            onTimeclick = true;
		}

		// Each reward is gated by its saved flag (across sessions), Inminiscreen, and its static
		// flag (within a session).
		if(PlayerPrefs.GetString(gameEnum.likedFree) != "true")
		{
			if (like_free.GetScreenRect ().Contains (Input.mousePosition) && Inminiscreen && !addedLikeMoney) {
				
				addedLikeMoney = true;

				Application.OpenURL("https://www.facebook.com/examplegamestudio");

                // Invoke finds the method by name string, so renaming givemoneyLike breaks this
                // without a compile error.
                Invoke("givemoneyLike", 5f);
				
			}
		}
if(PlayerPrefs.GetString(gameEnum.sharefree) != "true")
		{
			if (share_free.GetScreenRect ().Contains (Input.mousePosition) && Inminiscreen && !addedShareMoney) {
				
				addedShareMoney = true;
				
                // Share pays after 5 seconds without opening anything.
                Invoke("givemoneyShare", 5f);
				
			}
		}
		
		
		if(PlayerPrefs.GetString(gameEnum.downloadfree) != "true")
		{
			if (download_free.GetScreenRect ().Contains (Input.mousePosition) && Inminiscreen && !addedDownloadMoney) {
				Application.OpenURL("market://details?id=" + gameID);

				// Download pays 2500 coins after 3 seconds.
				Invoke("givemoneyDownload", 3f);
				addedDownloadMoney = true;
				
			}
		}
	}

    void givemoneyLike()
    {
        // Saving the flag first makes the check in MovementControl skip this reward in later
        // sessions; coins go up by 1000, e.g. 500 becomes 1500.
        PlayerPrefs.SetString(gameEnum.likedFree, "true");
        PlayerPrefs.SetInt(gameEnum.DTotalCoins, PlayerPrefs.GetInt(gameEnum.DTotalCoins) + 1000);
        PlayerPrefs.Save();
        like_free.gameObject.SetActive(false);
    }
    void givemoneyShare()
    {        
        PlayerPrefs.SetString(gameEnum.sharefree, "true");
        PlayerPrefs.SetInt(gameEnum.DTotalCoins, PlayerPrefs.GetInt(gameEnum.DTotalCoins) + 1000);
        PlayerPrefs.Save();
        share_free.gameObject.SetActive(false);
    }

    void givemoneyDownload()
    {
        PlayerPrefs.SetString(gameEnum.downloadfree, "true");
        PlayerPrefs.SetInt(gameEnum.DTotalCoins, PlayerPrefs.GetInt(gameEnum.DTotalCoins) + 2500);
        PlayerPrefs.Save();
        download_free.gameObject.SetActive(false);
    }
	//------------------------------
	public void checkLocks ()
	{
		if (PlayerPrefs.GetString (gameConfigs.NoAdsDone) == "true")
		{
			noads.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetString (gameEnum.Pack1) == "true")
		{
			pack1.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetString (gameEnum.Pack2) == "true")
		{
			pack2.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetString (gameEnum.Pack3) == "true")
		{
			pack3.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetString (gameEnum.Pack4) == "true")
		{
			pack4.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetInt (gameEnum.UnlockedLevels) >= 20)
		{
			alllevels_btn.gameObject.SetActive (false);
		}
		
		if (PlayerPrefs.GetString (gameEnum.allCarsBuyed) == "true")
		{
			allcars_btn.gameObject.SetActive (false);
		}
	}
	//------------------------------------------------------------
#region Google IAB Event Listeners

// These events are not required to be listened to but they provide a nice way to get feedback as to when purchases succeed, fail, etc

void purchaseSucceededEvent( GooglePurchase purchase )
{
	  // Clearing the flag first re-enables purchase taps. Each product ID runs its own branch; a
	  // cash pack adds coins, e.g. 40kcash on 1000 coins gives 41000, and sets its pack flag.
	  onTimeclick = false;
	  if (purchase.productId == "com.integer.dragracing2015.noads")
	  {
		  PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		  noads.gameObject.SetActive (false);
	  }
	  
	  if (purchase.productId == "com.integer.dragracing2015.40kcash")
	  {
		  PlayerPrefs.SetString (gameEnum.Pack1, "true");
		  pack1.gameObject.SetActive (false);	
		  PlayerPrefs.SetInt (gameEnum.DTotalCoins, PlayerPrefs.GetInt (gameEnum.DTotalCoins) + 40000);
		  PlayerPrefs.Save ();	  
	  }
	  
	  if (purchase.productId == "com.integer.dragracing2015.80kcash")
	  {
		  PlayerPrefs.SetString (gameEnum.Pack2, "true");
		  pack2.gameObject.SetActive (false);	 
		  PlayerPrefs.SetInt (gameEnum.DTotalCoins, PlayerPrefs.GetInt (gameEnum.DTotalCoins) + 80000);
		  PlayerPrefs.Save ();			  
	  }
	  
	  if (purchase.productId == "com.integer.dragracing2015.300kcash")
	  {
		  PlayerPrefs.SetString (gameEnum.Pack3, "true");
		  pack3.gameObject.SetActive (false);		
		  PlayerPrefs.SetInt (gameEnum.DTotalCoins, PlayerPrefs.GetInt (gameEnum.DTotalCoins) + 300000);
		  PlayerPrefs.Save ();	  
	  }
	  
	  if (purchase.productId == "com.integer.dragracing2015.650kcash")
	  {
		  PlayerPrefs.SetString (gameEnum.Pack4, "true");
		  pack4.gameObject.SetActive (false);	
		  PlayerPrefs.SetInt (gameEnum.DTotalCoins, PlayerPrefs.GetInt (gameEnum.DTotalCoins) + 650000);
		  PlayerPrefs.Save ();		  
	  }
	  
	  if (purchase.productId == "com.integer.dragracing2015.alllevels")
	  {
		  // 20 is the same threshold checkLocks uses to hide the all-levels button.
		  PlayerPrefs.SetInt (gameEnum.UnlockedLevels, 20);
		  alllevels_btn.gameObject.SetActive (false);
		  PlayerPrefs.Save ();	  		  
	  }
	  
	  if (purchase.productId == "com.integer.dragracing2015.allcars")
	  {
		  PlayerPrefs.SetString (gameEnum.allCarsBuyed, "true");
		  allcars_btn.gameObject.SetActive (false);
		  PlayerPrefs.Save ();			   
	  }

	// Re-syncs every button with the saved flags, not only the one just bought.
	checkLocks ();
}

/// <summary>
/// After logging, re-queries inventory so saved flags follow what billing reports, and clears the
/// pending state so buttons respond again.
/// </summary>
void purchaseFailedEvent(string error, int response)
{
	Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
    GoogleIAB.queryInventory(allSkus);
    onTimeclick = false;
}


void queryInventoryFailedEvent(string error)
{
    
    // Only the pending state is reset; saved flags keep their earlier values.
    onTimeclick = false;
}

/// <summary>
/// Restores ownership flags for every returned purchase but grants no coins, so coin packs pay out
/// only through purchaseSucceededEvent.
/// </summary>
void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
{
      onTimeclick = false;
	  Debug.Log(string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
	Prime31.Utils.logObject( purchases );
	Prime31.Utils.logObject( skus );
	// An empty purchase list leaves all flags as they were; this loop only sets flags to "true"
	// and never clears one.
	foreach( GooglePurchase purchase in purchases)
	{
      
	  if(purchase.productId == "com.integer.dragracing2015.noads")
	  {
		  PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
	  }
	  
	  if(purchase.productId == "com.integer.dragracing2015.40kcash")
	  {
		  PlayerPrefs.SetString (gameEnum.Pack1, "true");
	  }
	  
	  if(purchase.productId == "com.integer.dragracing2015.80kcash")
	  {
		  PlayerPrefs.SetString (gameEnum.Pack2, "true");
	  }
	 
	 if(purchase.productId == "com.integer.dragracing2015.300kcash")
	  {
		 PlayerPrefs.SetString (gameEnum.Pack3, "true");
	  }
	  
	  if(purchase.productId == "com.integer.dragracing2015.650kcash")
	  {
		 PlayerPrefs.SetString (gameEnum.Pack4, "true");
	  }
	  
	  if(purchase.productId == "com.integer.dragracing2015.alllevels")
	  {
		  PlayerPrefs.SetInt (gameEnum.UnlockedLevels, 20);
	  }
	  
	  if(purchase.productId == "com.integer.dragracing2015.allcars")
	  {
		  PlayerPrefs.SetString (gameEnum.allCarsBuyed, "true");
	  }
	  
	}
	
    // Hides the buttons for products that billing reported as owned.
    checkLocks ();
}

#endregion
}
