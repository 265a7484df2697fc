// Stand-in for the studio's ads and cross-promotion SDK (GameConfigs2015), not the real SDK: sharing only logs.
using UnityEngine;

public class GameConfigs2015
{
	public static void shareNew()
	{
		Debug.Log("GameConfigs2015: share the game");
	}
}
