/*
 * Frames a target for a race intro. For the first 3.5 seconds the camera holds x and y from
 * offset, keeping its own z, and turns toward the target; then followcar switches to tracking the
 * target's x and y plus offset1. Start copies TargetObject into the static target. Clicks inside
 * camImage only raise count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class racecamera : MonoBehaviour
{
	public GUITexture camImage;
	private int count;
	public GameObject TargetObject;
	public static Transform target;
	private string carToLoad;
	private float damping = 6f;
	private bool smooth = true;
	private Vector3 farOffset = new Vector3(0, 5f, 180);
	public Vector3 offset = new Vector3(0, 3f, 0);
	public Vector3 lookAt = new Vector3(1.0f, 1f, 1);
	public Vector3 offset2 = new Vector3(0, 3f, 0);
	public Vector3 lookAt2 = new Vector3(0, 0, 0);
	public Vector3 offset1 = new Vector3(0, 3f, 0);
	public Vector3 lookAt1 = new Vector3(0, 0, 0);
	private Vector3 position;
	private Vector3 prevPos;
	private Vector3 camoffset;
	private Vector3 camlookAt;
	private float carDistance;
	private float lastValue = 100.0f;
	private bool followcarr;
	private void Start()
	{
		followcarr = false;
		target = TargetObject.transform;
		StartCoroutine("followcar");
		camoffset = offset;
		camlookAt = lookAt;
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			MouseClicked(Input.mousePosition);
			print("clicked");
		}

		if (followcarr)
		{
			camoffset = offset1;
			camlookAt = lookAt1;
			transform.position = new Vector3(target.position.x, target.position.y, transform.position.z) + camoffset;
			Quaternion rotation = Quaternion.LookRotation(target.position + camlookAt - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
		else
		{
			// camoffset is used here as an absolute x and y, not relative to the target.
			transform.position = new Vector3(camoffset.x, camoffset.y, transform.position.z);
			Quaternion rotation2 = Quaternion.LookRotation(target.position + camlookAt - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation2, Time.deltaTime * damping);
		}
	}

	private IEnumerator followcar()
	{
		yield return new WaitForSeconds(3.5f);
		followcarr = true;
		camoffset = offset1;
		camlookAt = lookAt1;
	}

	private void enableSelectedCam()
	{
		// Changes only offset; the per-frame code reads camoffset, which took offset's value in
		// Start.
		offset = new Vector3(0f, 1.83f, -10f);
		lookAt = new Vector3(0, 0, 0);
	}

	private void MouseClicked(Vector3 pos)
	{
		if (this.camImage.GetScreenRect().Contains(pos))
		{
			count++;
		}
	}
}
