using UnityEngine;

/// <summary>
/// The race's track pieces, opponents and readouts. trackIndex is the track chosen with the
/// opponent and opponentCarIndex the opponent car that races.
/// </summary>
public class AllPaths : MonoBehaviour
{
	public static AllPaths mee;
	public static int trackIndex = 0;
	public static int opponentCarIndex = 0;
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
