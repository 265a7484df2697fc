// Stand-in for the studio's ads and cross-promotion SDK (gameConfigs), not the real SDK: no ads are shown, it only logs them.
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The first scene makes one, kept across scene loads. runActions logs the page an ad would show
/// on (none once ads are bought off); usePromoCode asks for a code on the on-screen keyboard and
/// adds the cash that the prompt offers when the code is right.
/// </summary>
public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;

	// Pages passed to runActions.
	public static string MENU_page = "MENU";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public static string LEVELFAIL_page = "LEVELFAIL";

	// Pref key: "true" once the no-ads product is bought.
	public static string NoAdsDone = "NoAdsDone";

	TouchScreenKeyboard promoKeyboard;
	string promoPrompt;
	string promoCode;

	void Awake()
	{
		mee = this;
		DontDestroyOnLoad(gameObject);
		// The promo button shows while this is "false".
		if (!PlayerPrefs.HasKey(gameEnum.promoentered))
			PlayerPrefs.SetString(gameEnum.promoentered, "false");
	}

	public void runActions(string page)
	{
		if (PlayerPrefs.GetString(NoAdsDone) == "true")
			return;
		Debug.Log("gameConfigs: ad for page " + page);
	}

	public static void moreGames()
	{
		Debug.Log("gameConfigs: more games");
	}

	/// <summary>Opens the keyboard; Update checks the code once the keyboard is done.</summary>
	public void usePromoCode(string prompt, string code)
	{
		Debug.Log("gameConfigs: promo code asked: " + prompt);
		promoPrompt = prompt;
		promoCode = code;
		promoKeyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false, false, prompt);
	}

	void Update()
	{
		if (promoKeyboard == null || !promoKeyboard.done)
			return;
		TouchScreenKeyboard keyboard = promoKeyboard;
		promoKeyboard = null;
		string typed = (keyboard.text ?? string.Empty).Trim();
		if (PlayerPrefs.GetString(gameEnum.promoentered) == "true")
		{
			Debug.Log("gameConfigs: promo code already used");
			return;
		}
		if (!string.Equals(typed, promoCode, System.StringComparison.OrdinalIgnoreCase))
		{
			Debug.Log("gameConfigs: wrong promo code \"" + typed + "\", no cash added");
			return;
		}
		int cash = CashIn(promoPrompt);
		PlayerPrefs.SetInt(gameEnum.DTotalCoins, PlayerPrefs.GetInt(gameEnum.DTotalCoins) + cash);
		PlayerPrefs.SetString(gameEnum.promoentered, "true");
		PlayerPrefs.Save();
		Debug.Log("gameConfigs: promo code accepted, " + cash + " cash added");
	}

	// The first number in the prompt ("... get 80000 Cash Free, worth $4.99" gives 80000).
	static int CashIn(string prompt)
	{
		Match m = Regex.Match(prompt ?? string.Empty, @"\d[\d,]*");
		int cash;
		if (m.Success && int.TryParse(m.Value.Replace(",", ""), out cash))
			return cash;
		return 0;
	}
}
