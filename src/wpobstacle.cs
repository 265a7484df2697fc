/*
 * Moves its object through the waypoints at speed units per second in FixedUpdate while isstart is
 * true, advancing once within waypointRadius, and draws the path in the editor. The static mee
 * refers to the last instance that ran Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wpobstacle : MonoBehaviour
{
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private Transform _transform;
	public bool isstart;
	public GameObject targettolook;
	public static wpobstacle mee;
	public int count;
	private GameObject lookat;
	public float waypointRadius = 1f;
	public float speed = 2f;
	public Transform[] waypoints;
	public bool loop;
	public int targetwaypoint;
	public int waittime;
	private void Start()
	{
		mee = this;
		_transform = transform;
		targetwaypoint = 0;
		isstart = true;
		count = 0;
	}

	private void FixedUpdate()
	{
		if (isstart)
		{
			if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
			{
				targetwaypoint++;
				// Wraps to the first point; without loop the component disables itself and stops
				// at the last point.
				if (targetwaypoint >= waypoints.Length)
				{
					targetwaypoint = 0;
					if (!loop)
					{
						enabled = false;
						return;
					}
				}
			}

			// MoveTowards never overshoots, so the object lands exactly on a waypoint rather than
			// passing it.
			_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
		}
	}

	public void OnDrawGizmos()
	{
		if (waypoints == null)
		{
			return;
		}

		for (int i = 0; i < waypoints.Length; i++)
		{
			// Each waypoint gets a translucent sphere of waypointRadius, and a red line joins
			// consecutive points; no line closes the loop.
			Gizmos.color = new Color(0.9f, 0f, 0f, 0.3f);
			Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
			Gizmos.color = Color.red;
			Vector3 position = waypoints[i].position;
			if (i > 0)
			{
				Vector3 previousPosition = waypoints[i - 1].position;
				Gizmos.DrawLine(previousPosition, position);
			}
		}
	}

	private IEnumerator wait()
	{
		// Resumes movement after waittime seconds.
		yield return new WaitForSeconds(waittime);
		isstart = true;
	}
}
