/*
 * Spawns enemy cars from a fixed array on a coroutine that reschedules itself. Each round picks a
 * random car index below maxCars and one of four lane z positions. If that car is inactive, it is
 * placed 80 units ahead of the hero with the next spawn in 0.5 s when accelG or firstRun is set.
 * Otherwise it goes 10 units behind, with the Alerter placed 5 units ahead in the same lane and
 * the next spawn in 4 s. If the car is already active, the round retries after 0.2 s.
 */
using UnityEngine;
using System.Collections;

public class enemycars : MonoBehaviour {

	// Use this for initialization
public GameObject[] enemyCarsArray;
	
private float[] carZpos = new float [4];
private int carIndex;
GameObject runningCurve;
	public static GameObject HeroCar;
	public static int carposran;
	private int Carsinright;
  private int maxCars = 8 ;
	// Use this for initialization
	private int directionOfcars; 
	public GameObject Alerter;
	private int PrevCarPos;
	void Start () {
		
		StartCoroutine(generateCar(5f));
		directionOfcars = colorChanger.mee.leftHand_Driving;
		for(int i=0 ; i <=3 ; i++ ){
			enemyCarsArray[ i ].gameObject.SetActive (false);	
		}
		
      carZpos [0] = -5f;
			carZpos [1] = -1.5f;
			carZpos [2] = 1.5f;
		  carZpos [3] = 5f;
		
		

		
		HeroCar = GameObject.Find("ChasisCollider");
	}
	
	// Update is called once per frame
	void Update () {
		
		


		}
		
		
		
	
	
	IEnumerator generateCar (float delay){
		yield return new WaitForSeconds(delay);
		print ("heloooooooooooo");
		carIndex = Random.Range (0,maxCars);
		carposran = Random.Range(0,4);
		// A repeated lane is rolled again from 2 or 3 only, so a repeat is still possible when the
		// previous lane was 2 or 3.
		if (PrevCarPos == carposran) {
			carposran = Random.Range(2,4);
				}

		if(enemyCarsArray[carIndex].activeSelf){
			carIndex = Random.Range (0,maxCars);
			
		}
		if(!enemyCarsArray[carIndex].activeSelf){
			if(multitouch.accelG || carControlls.firstRun){
			enemyCarsArray[carIndex].gameObject.transform.position = new Vector3(HeroCar.gameObject.transform.position.x + 80,enemyCarsArray[carIndex].gameObject.transform.position.y,carZpos[carposran]);
				StartCoroutine(generateCar(0.5f));
			}
			else{
				Alerter.transform.position=new Vector3(HeroCar.gameObject.transform.position.x + 5,-0.1885536f,carZpos[carposran]);
				enemyCarsArray[carIndex].gameObject.transform.position = new Vector3(HeroCar.gameObject.transform.position.x -10,enemyCarsArray[carIndex].gameObject.transform.position.y,carZpos[carposran]);
				StartCoroutine(generateCar(4f));	
			}
			enemyCarsArray[carIndex].gameObject.SetActive (true);
			PrevCarPos = carposran;
		}
		else{
			StartCoroutine(generateCar(0.2f));	
		}

	}
}
