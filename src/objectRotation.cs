/*
 * Rotates its object each frame by the three per-axis degree values, tied to frame rate.
 */
using UnityEngine;

public class objectRotation : MonoBehaviour
{
	public float X_axsis;
	public float Y_axsis;
	public float Z_axsis;
	public static objectRotation mee;
	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(X_axsis, Y_axsis, Z_axsis);
	}
}
