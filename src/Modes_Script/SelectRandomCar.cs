/*
 * Deactivates every entry in cars, then activates one chosen by Random.Range with an exclusive
 * upper bound. An empty array fails at the index.
 */
using System;
using UnityEngine;

public class SelectRandomCar : MonoBehaviour
{
	public GameObject[] cars;

	private int randomNum;

	private void Start()
	{
		for (int i = 0; i < this.cars.Length; i++)
		{
			this.cars[i].SetActive(false);
		}
		this.randomNum = UnityEngine.Random.Range(0, this.cars.Length);
		this.cars[this.randomNum].SetActive(true);
	}

	private void Update()
	{
	}
}
