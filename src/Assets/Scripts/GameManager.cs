/*
 * Sets up the race HUD and forces tilt controls at Start, registers itself as mee, and decides
 * one-on-one races by position. CheckResult loads Gameover when the chase car's z is at or past
 * the player's, and GameWin otherwise. Update keeps any chase car from falling far behind the
 * player.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager mee;

    public GUITexture timeBar;
    public GUITexture scoreBar;
    public GUITexture speedBar;
    public GUITexture distanceBar;
    public GUITexture overTakeBar;

	void Start ()
	{
        PlayerPrefs.SetString("controllerInput", "tilt");
		mee = this;
		Menu.bgPlaying = true;

        timeBar.pixelInset = new Rect(0, 0, Screen.width / 4.5f, Screen.height / 12);
        scoreBar.pixelInset = new Rect(0, 0, Screen.width / 4.5f, Screen.height / 12);
        speedBar.pixelInset = new Rect(0, 0, Screen.width / 4.5f, Screen.height / 12);
        distanceBar.pixelInset = new Rect(0, 0, Screen.width / 4.5f, Screen.height / 12);
        overTakeBar.pixelInset = new Rect(0, 0, Screen.width / 5.5f, Screen.height / 10);

	}

	public void CheckResult() {
		// Only the mode string "onOnOne" is judged; in other modes the call returns without
		// loading a scene.
		if (ModeSelection.gameMode == "onOnOne")
		{
			print (GameObject.FindGameObjectWithTag ("PlayerCar").transform.position.z + " this is player car position");
			print (GameObject.FindGameObjectWithTag ("ChaseCar").transform.position.z + " this is chase car position");

			if (GameObject.FindGameObjectWithTag ("ChaseCar").transform.position.z >= GameObject.FindGameObjectWithTag ("PlayerCar").transform.position.z) {
				GameOverClass();
			}else{
				GameWinClass();
			}
		}
	}

	void Update () {
		if (GameObject.FindGameObjectWithTag ("ChaseCar") != null) {
			
			// When the chase car is 30 or more units behind in z, it is pushed 10 forward each
			// frame; example: with the player at 100, a chase car at 65 jumps to 75.
			if(GameObject.FindGameObjectWithTag ("ChaseCar").transform.position.z <= GameObject.FindGameObjectWithTag ("PlayerCar").transform.position.z - 30){
				GameObject.FindGameObjectWithTag ("ChaseCar").transform.position = new Vector3(GameObject.FindGameObjectWithTag ("ChaseCar").transform.position.x,GameObject.FindGameObjectWithTag ("ChaseCar").transform.position.y,GameObject.FindGameObjectWithTag ("ChaseCar").transform.position.z+10);
			}
		}
	}

	public void GameWinClass(){
				Application.LoadLevel ("GameWin");
	}

	public void GameOverClass(){
						Application.LoadLevel ("Gameover");
	}
}
