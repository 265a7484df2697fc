/*
 * Trigger script that reacts when a Player-tagged collider enters: it picks the other path piece
 * from AllPaths, moves it ahead and re-parents the reference object. The statics newCurve,
 * CurrentCurveTrigger and mainRef_dallelix carry the current piece from one trigger to the next
 * and are shared by all instances.
 */
using UnityEngine;

public class PathChanger : MonoBehaviour {
	
	GameObject curve0,curve1,curve2,p2;
	int maxPath=3, minPath=1;
	int curveIndex, RC;
	public static GameObject newCurve;
	public static GameObject pathHidded;
	public static GameObject CurrentCurveTrigger;
	public static int newCurveName;
	public static int LastCurveNum;
	Transform tempObj;
	static public GameObject mainRef_dallelix=null;
	
	public static Vector3 tempPos;
	public static string pathTrig;
	public static int Pnum=0;
	GameObject ChildFallingPath2;
	GameObject tempobj;
	
	void Start () 
	{ 
		DisplayAdditionalText=false;
		crashNow=false;
		mainRef_dallelix=GameObject.Find("p0");
		newCurve=GameObject.Find("Turn0");
		CurrentCurveTrigger=GameObject.Find("PathTrigger0");
		curveIndex=0;
		RC = 0;
		LastCurveNum=0;
	}
	public static bool crashNow=false;
	void Update () {
	}
	
	public static GameObject Main_pathChanger;
	public static bool DisplayAdditionalText=false;
	public static int TracksCalledtimes=0;
	void OnTriggerEnter(Collider obj)
	{
		print(obj.gameObject.name+" :: trigger");
		if(obj.gameObject.tag== "Player")
		{
			maxPath=1;
			minPath=0;
			// The integer Random.Range excludes its upper bound, so curveIndex is 0 or 1.
			curveIndex = Random.Range(minPath, maxPath+1);
			// Reads the number after the four-character prefix of the current piece's name;
			// "Turn0" gives 0.
			newCurveName=int.Parse((newCurve.name).Substring(4,newCurve.name.Length-4));
			// This trigger's name must be at least 12 characters long, or Substring throws.
			pathTrig=(transform.name).Substring(0, 12);
			if (pathTrig=="PathTriggerA")
			{
				print((transform.name).Substring(11, (transform.name).Length-11)+" : aa");
				// The suffix starts at index 11, which includes the "A", so a trigger named
				// "PathTriggerA2" looks up "pA2".
				mainRef_dallelix = GameObject.Find("p"+ (transform.name).Substring(11, (transform.name).Length-11)); 
					
			}
			
			
			TracksCalledtimes+=1;
			
			// Prevents reusing the current piece: 0 becomes 1, and 1 becomes 2 and wraps back to
			// 0.
			if (curveIndex == newCurveName)
			{
				curveIndex+=1;
				if (curveIndex>=maxPath+1)curveIndex-=2;
			}

			newCurve= AllPaths.mee.AllPaths_go[curveIndex];
			mainRef_dallelix.transform.parent= mainRef_dallelix.transform.parent.parent;
			
			newCurve.transform.position=new Vector3(mainRef_dallelix.transform.position.x,-0.57f, -20.74515f);
			
			mainRef_dallelix.transform.parent= CurrentCurveTrigger.transform.parent;
			
			CurrentCurveTrigger=AllPaths.mee.PathTriggers_go[curveIndex];

			mainRef_dallelix =AllPaths.mee.P_go[curveIndex];
		}
		

	}
	


}
