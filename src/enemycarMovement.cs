/*
 * Drives an enemy car along x relative to the hero car. It deactivates itself and zeroes its
 * velocity once it is more than 20 units behind the hero or at least 200 ahead (100 ahead when
 * neither accelG nor firstRun is set). Otherwise it keeps its x-speed at EnemyCarSpeed with a
 * constant downward y of -2. The sign of that x-speed depends on which side of z = 0 the car is
 * on.
 */
using UnityEngine;

public class enemycarMovement : MonoBehaviour {

	// Use this for initialization
	private int directionOfEnemies ;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Example: with the hero at x = 150, a car below x = 130 or at 350 or beyond is removed;
		// the velocities are cleared so the car is at rest when reactivated.
		if (enemycars.HeroCar.gameObject.transform.position.x > (transform.position.x + 20) || transform.position.x >=(enemycars.HeroCar.gameObject.transform.position.x+200)) {
			gameObject.SetActive (false);				
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			return;
				} 

		


		
		// In this state enemycars spawns cars behind the hero, and the forward cutoff tightens to
		// 100 units.
		if(!multitouch.accelG && ! carControlls.firstRun){
		if(transform.position.x >=(enemycars.HeroCar.gameObject.transform.position.x+100)){
				gameObject.SetActive(false);	
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				return;
				
				}
		}
		
		if (transform.position.z < 0) {
				
								if (directionOfEnemies == 0) {
										
										// Speed is only reset while the car is not already moving
										// faster than EnemyCarSpeed toward -x.
										if (rigidbody.velocity.x >= -carControlls.EnemyCarSpeed) {

										rigidbody.velocity = new Vector3 (-1 * carControlls.EnemyCarSpeed, -2, 0f);
					
										}
								}
								if (directionOfEnemies == 1) {
										if (rigidbody.velocity.x <= carControlls.EnemyCarSpeed) {
					
											rigidbody.velocity = new Vector3 (directionOfEnemies * carControlls.EnemyCarSpeed, -2, 0f);
					
										}
			
								}
				
						}
		 
		// For z > 0 the outer and inner checks together limit the reset to x-speeds within
		// ±EnemyCarSpeed.
		if (rigidbody.velocity.x <= carControlls.EnemyCarSpeed) {
	
			if (transform.position.z > 0) {
					
								if (directionOfEnemies == 0) {
										
										if (rigidbody.velocity.x >= -carControlls.EnemyCarSpeed) {

										rigidbody.velocity = new Vector3 (1 * carControlls.EnemyCarSpeed, -2, 0f);
					
										}
								}
								if (directionOfEnemies == 1) {
										if (rigidbody.velocity.x <= carControlls.EnemyCarSpeed) {
					
											rigidbody.velocity = new Vector3 (- directionOfEnemies * carControlls.EnemyCarSpeed, -2, 0f);
					
										}
			
								}
				
						}
		}
	}
}
