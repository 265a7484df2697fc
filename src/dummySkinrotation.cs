/*
 * Scrolls one material's texture offset over time to animate the surface: along V when front is
 * set and along U otherwise, with backward or ToLeft reversing the direction. The mesh is hidden
 * whenever AnimationSpeed is below 1.
 */
using UnityEngine;

public class dummySkinrotation : MonoBehaviour {


	
	public bool ToLeft;
	public bool backward;
	public bool front;
	public bool  StartAnimation  = true;
	
	public float AnimationSpeed = 1f;
	
	public float offset;
			
	public int indexValue;


	// Update is called once per frame
	void Update () {
		if (AnimationSpeed < 1) {
						GetComponent<MeshRenderer> ().enabled = false;
				} else {
						GetComponent<MeshRenderer> ().enabled = true;
				}
			// Offset comes straight from elapsed time, so 3 s at speed 2 gives 6.
			offset = Time.time * AnimationSpeed;
			if(front){
				if (backward) {
						offset *= -1;
				}
					renderer.materials[indexValue].mainTextureOffset = new Vector2 (renderer.material.mainTextureOffset.x, offset);
					if(offset >= 10 || offset <= -10){
						offset=0f;
					}
				
			}
			else{
				if (ToLeft) {
					offset *= -1;
				}
				renderer.materials[indexValue].mainTextureOffset = new Vector2 (offset, renderer.material.mainTextureOffset.y);
				if(offset >= 10 || offset <= -10){
					offset=0f;
				}
				
			}
	}
}
