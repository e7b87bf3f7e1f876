/*
 * Moves a coin between random spawn points of the row named by currntRow ("R1", "R2" or "R3"). It
 * repositions when it meets the object named targetBack. When a PlayerCar-tagged collider touches
 * it, it plays a sound and effect, hides, adds to the HUD and saved coin counts, and reappears at
 * a new point two seconds later.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	public Transform[] poses; // positions for row 1
	public Transform[] poses2;  // positions for row 2
	public Transform[] poses3; // positions for row 3
	public string currntRow;
	int myRandomPos;

	public AudioClip coinSound;

	void Start () {
		SpawnAgain ();
	}

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.name == "targetBack")
		{
				SpawnAgain();
		}
		if(other.gameObject.tag == "PlayerCar")
		{
			CoinCollected();
		} 

	}

	void CoinCollected () { 
		AudioSource.PlayClipAtPoint(coinSound, GameObject.FindWithTag("MainCamera").transform.position);

		Instantiate(Resources.Load("coinEffect"),transform.position,Quaternion.AngleAxis(0f, new Vector3(0f,180f,0f)));
		Invoke("SpawnAgain",2);
		gameObject.SetActive(false);
		HudText.mee.coins ++;
		HudText.mee.coinsGui.text = HudText.mee.coins.ToString();
		PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins") + 1);
	}

	void SpawnAgain () {
		// Random.Range with ints excludes the upper bound, so the index fits the chosen row's
		// array; for any other currntRow value, none of the branches below moves the coin.
		myRandomPos = Random.Range(0,currntRow == "R2" ? poses2.Length : currntRow == "R3" ? poses3.Length : poses.Length);
		
		if(currntRow == "R1"){
			gameObject.SetActive(true);
			gameObject.transform.position = new Vector3(poses[myRandomPos].transform.localPosition.x,poses[myRandomPos].transform.position.y,poses[myRandomPos].transform.position.z);
		}
		if(currntRow == "R2"){
			gameObject.SetActive(true);
			gameObject.transform.position = new Vector3(poses2[myRandomPos].transform.localPosition.x,poses2[myRandomPos].transform.position.y,poses2[myRandomPos].transform.position.z);
		}
		if(currntRow == "R3"){
			gameObject.SetActive(true);
			gameObject.transform.position = new Vector3(poses3[myRandomPos].transform.localPosition.x,poses3[myRandomPos].transform.position.y,poses3[myRandomPos].transform.position.z);
		}

	}
}
