/*
 * Moves the object toward its waypoints in turn at a fixed speed and turns it to face targettolook
 * on each physics step. When the object is within waypointRadius of the target waypoint, it aims
 * at the next one; after the last, it wraps to the first and disables itself unless loop is set.
 * OnDrawGizmos shows the route in the editor.
 */
using UnityEngine;
using System.Collections;

public class arjwayCheck : MonoBehaviour {
	public Transform[] waypoints;
	public float waypointRadius = 1f;
	public float speed = 2f;
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform _transform;
	private bool isstart;
	public GameObject targettolook;
	private int count;
	GameObject lookat;
	public int waittime;
	void Start()
	{			
		_transform = transform;
		targetwaypoint = 0;
		isstart = true;
		count = 0;
	}
	
	void FixedUpdate ()
	{
		if(isstart)
		{
			if(Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
			{
				targetwaypoint++;
				if(targetwaypoint >= waypoints.Length)
				{ 
					targetwaypoint = 0;
					if(!loop)
					{
						// The rest of this FixedUpdate still runs, so the object makes one final
						// step toward waypoint 0.
						this.enabled = false;
					}	
				}
			}	
			// MoveTowards never overshoots; in FixedUpdate deltaTime is the fixed step, so 0.02 s
			// at speed 2 moves at most 0.04 units.
			_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
		}		
		if(targettolook.gameObject)
		{
			transform.LookAt(targettolook.gameObject.transform);		
		}
	}
	
	public void OnDrawGizmos()
	{
		if(waypoints == null)
		{
			return;	
		}
		for(int i = 0; i < waypoints.Length; i++)
		{
			Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			
			Gizmos.color = Color.red;
			var p1 = waypoints[i].position;
			if(i > 0)
			{
				// Lines join each waypoint to the one before it only, so no closing segment is
				// drawn even when loop is set.
				var p2 = waypoints[i - 1].position;
				Gizmos.DrawLine(p2, p1);
			}
		}
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(waittime);
		isstart=true;
		
	}
}
