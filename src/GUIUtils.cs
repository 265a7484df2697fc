using UnityEngine;

/// <summary>
/// Finds a GUITexture by its object's name and fits it to the screen: the texture keeps its shape
/// whatever the screen's width and height, sized as on a screen whose shorter side is pageres.
/// </summary>
public class GUIUtils
{
	const float pageres = 480;

	public static GUITexture FindAndFit (string name)
	{
		GUITexture gui = GameObject.Find (name).guiTexture;
		if (gui.texture != null) {
			guiControl.buttoncalculations (gui.texture.width, gui.texture.height, pageres, Mathf.Min (Screen.width, Screen.height));
			// xdashval is the width on this screen, xval the texture's width over its height.
			float width = guiControl.xdashval;
			float height = width / guiControl.xval;
			gui.pixelInset = new Rect (-width / 2, -height / 2, width, height);
			gui.transform.localScale = new Vector3 (0, 0, gui.transform.localScale.z);
		}
		return gui;
	}
}
