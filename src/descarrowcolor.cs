/*
 * Loads two textures from Resources, switches this renderer to the self-illuminated diffuse shader
 * and shows the first texture.
 */
using UnityEngine;

public class descarrowcolor : MonoBehaviour {
	private Texture2D before;
	private Texture2D after;
	private Shader shader1;
	void Start () {
		before = Resources.Load ("arrowtex") as Texture2D;
		after = Resources.Load ("pbox1") as Texture2D;
		shader1 = Shader.Find ("Self-Illumin/Diffuse");
		renderer.material.shader = shader1;
		renderer.material.mainTexture = before;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
