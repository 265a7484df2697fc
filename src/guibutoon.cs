using UnityEngine;

public class guibutoon : MonoBehaviour {
	public GUIStyle guiStyle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI() {
		
		// Draws a 80x50 styled button at (10,10); a click currently does nothing.
		if (GUI.Button (new Rect (10, 10, 80, 50), string.Empty, guiStyle)) {
			
		}
	}
}
