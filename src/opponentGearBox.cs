using UnityEngine;

/// <summary>
/// Shifts the opponent up one gear every shiftTime seconds, once EnemyAi lets it.
/// </summary>
public class opponentGearBox : MonoBehaviour
{
	public float shiftTime = 2.5f;
	public bool shifting;
	float timer;

	void Update ()
	{
		if (!shifting || SpeedometerDallelix.stoppedforhelp)
			return;
		EnemyAi car = GetComponent<EnemyAi> ();
		timer += Time.deltaTime;
		if (timer >= shiftTime && car.gear < car.gearSpeeds.Length - 1) {
			timer = 0;
			car.gear++;
		}
	}
}
