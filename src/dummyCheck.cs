using UnityEngine;

public class dummyCheck : MonoBehaviour {

	// Use this for initialization
	public Transform Track;
	bool moveit=false;
	/// <summary>
	/// Track movement starts 5.6 seconds after Start, via Invoke.
	/// </summary>
	void Start () {
		Invoke("moveside",5.6f);
	}
	void moveside (){
		moveit=true;
	}
	// Update is called once per frame
	void Update () {
		if (moveit) {
			// Eases Track toward z = -21 by a fraction of the gap each frame (Time.deltaTime * 2),
			// so it slows as it nears and only approaches the target.
			Track.transform.position = Vector3.Lerp (Track.transform.position, new Vector3 (Track.position.x, Track.position.y, -21f), Time.deltaTime * 2f);
		}
	}
}
