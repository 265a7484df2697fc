using UnityEngine;

/// <summary>
/// Drives the opponent car along +x toward its gear's speed once the race starts.
/// </summary>
public class EnemyAi : MonoBehaviour
{
	public static EnemyAi mee;
	public static float Maxenemyspeed;

	public float[] gearSpeeds;
	public float acceleration = 10;
	public int gear = 0;

	void Awake ()
	{
		mee = this;
	}

	void Start ()
	{
		Maxenemyspeed = 0;
	}

	/// <summary>
	/// Lets the gearbox shift this car up to its top gear.
	/// </summary>
	public void ChangetheopponentGears ()
	{
		GetComponent<opponentGearBox> ().shifting = true;
	}

	void Update ()
	{
		if (!camfollow.GameStartNow)
			return;
		if (SpeedometerDallelix.stoppedforhelp) {
			rigidbody.velocity = Vector3.zero;
			return;
		}
		float speed = Mathf.MoveTowards (rigidbody.velocity.x, gearSpeeds [gear], acceleration * Time.deltaTime);
		rigidbody.velocity = new Vector3 (speed, 0, 0);
		if (speed > Maxenemyspeed)
			Maxenemyspeed = speed;
	}
}
