/*
 * Moves this object 1 unit toward -x each frame, and while it is between x 107 and 108 moves the
 * first path object to x = 1338.03 at this object's y and z.
 */
using UnityEngine;

public class moveobject1 : MonoBehaviour {
	
	// Use this for initialization
	public float delaytime ;
	public float speed ;
	public int direction;
	void Start () {
		Invoke ("moveit", delaytime);
	}
	void moveit(){
		
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = new Vector3 (transform.position.x - 1,transform.position.y,
		                                              transform.position.z);
		if (transform.position.x <= 108) {
			if(transform.position.x >=107)
			{
				print("off it");
				AllPaths.mee.AllPaths_go[0].transform.position = new Vector3(1338.03f,transform.position.y,transform.position.z);
			}
		}
		
		
		
	}
}
