using UnityEngine;

/// <summary>
/// The race's track pieces, opponents and readouts. rrca is the track chosen with the opponent
/// and rrc the opponent car that races.
/// </summary>
public class AllPaths : MonoBehaviour
{
	public static AllPaths mee;
	public static int rrca = 0;
	public static int rrc = 0;
	public static GameObject referencesparkleholder;

	public GameObject[] AllPaths_go;
	public GameObject[] PathTriggers_go;
	public GameObject[] P_go;
	public GameObject[] Thiefs_go;
	public GameObject camerreffffarjun;
	public GUIText sppedtext;
	public GUIText oboxx;

	void Awake ()
	{
		mee = this;
	}
}
