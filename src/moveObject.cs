/*
 * Slides two track objects 2 units toward -x every frame, so their speed follows the frame rate;
 * the second track takes its y and z from the first.
 */
using UnityEngine;

public class moveObject : MonoBehaviour {

	// Use this for initialization
	private float speed =2f;
	
	public GameObject[] trackss;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		trackss [0].transform.position = new Vector3 (trackss [0].transform.position.x - speed,trackss [0].transform.position.y,
		                            trackss [0].transform.position.z);
		trackss [1].transform.position = new Vector3 (trackss [1].transform.position.x - speed,trackss [0].transform.position.y,
		                                              trackss [0].transform.position.z);
		 
	}
}
