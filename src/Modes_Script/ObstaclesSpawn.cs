/*
 * Keeps exactly one of allItems active. It picks one at random on Start and picks again each time
 * a collider named targetBack enters this trigger.
 */
using System;
using UnityEngine;

public class ObstaclesSpawn : MonoBehaviour
{
	public GameObject[] allItems;

	private int randomItems;

	private void Start()
	{
		this.SpawnItem();
	}

	private void SpawnItem()
	{
		this.randomItems = UnityEngine.Random.Range(0, this.allItems.Length);
		for (int i = 0; i < this.allItems.Length; i++)
		{
			this.allItems[i].SetActive(false);
		}
		this.allItems[this.randomItems].SetActive(true);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.collider.name == "targetBack")
		{
			this.SpawnItem();
		}
	}
}
