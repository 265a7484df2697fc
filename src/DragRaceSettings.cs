using UnityEngine;

public class DragRaceSettings : MonoBehaviour
{
	GUITexture settings_bg;
    // Use this for initialization
    void Start()
    {
        // Looked up once here; nothing else in this class touches it.
        settings_bg = GUIUtils.FindAndFit("settings_bg");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
