/*
 * Shows only the car at CarSelection.currentCar - 1 and treats an unset value of 0 as the first
 * car.
 */
using UnityEngine;

public class CurrentCarSlection: MonoBehaviour {
	public GameObject[] allCars;
	public float currentCarSpeed;

	void Start () {
		if(CarSelection.currentCar ==0)
		{
			CarSelection.currentCar =1;
		}
		for(int a=0;a<allCars.Length;a++)
		{
			allCars[a].SetActive(false);
		}

		allCars[CarSelection.currentCar-1].SetActive(true);	

	}
}
