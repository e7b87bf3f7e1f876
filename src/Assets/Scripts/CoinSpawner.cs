/*
 * At Start, registers itself as mee and instantiates one Coin prefab from Resources at a random
 * entry of pos, keeping the index in the static myRandomPos.
 */
using UnityEngine;

public class CoinSpawner : MonoBehaviour
{
	public static CoinSpawner mee;
	public Transform[] pos;

	Vector3 posMe;
	public static int myRandomPos;


	void Start()
	{
		mee = this;

		SpawnCoin ();
	}

	public void SpawnCoin()
	{		
		myRandomPos = Random.Range (0, pos.Length);
		posMe = new Vector3 (pos[myRandomPos].transform.localPosition.x,pos[myRandomPos].transform.position.y,pos[myRandomPos].transform.position.z);
		Instantiate (Resources.Load ("Coin"), posMe, Quaternion.AngleAxis (0f, new Vector3 (280f, 180f, 0f)));
	}

}
