/*
 * Counts a match clock down once a second, starting one second after Start, but only while
 * isStarted is set and the mode is onOnOne. It writes mm:ss into timerGui and calls
 * GameManager.CheckResult once both fields reach zero.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	public GUIText timerGui;
	public GUITexture timerBar;
	public static Timer mee;
	public int minute;
	public int seconds;
	public static bool isStarted;
	
	// Use this for initialization
	void Start ()
	{
		timerBar.pixelInset = new Rect(0,0,Screen.width/4.5f,Screen.height/12);
		mee = this;
		InvokeRepeating("StartTimer",1,1);
		timerGui.fontSize = Screen.width/40;
		timerGui.text = "02:00";

	}

	void StartTimer()
	{
		if(isStarted && ModeSelection.gameMode == "onOnOne")
		{
			seconds--;
			// This borrows a minute, so 1:00 steps to seconds -1 and then to 0:59.
			if(seconds<0)
			{
				seconds = 59;
				minute--;
				
			}
			
			if(seconds<=9)
			{
				timerGui.text = "0"+minute.ToString()+":0"+seconds.ToString();
			}
		
			else
			{
				timerGui.text = "0"+minute.ToString()+":"+seconds.ToString();		
			}

			if(minute<=0 && seconds<=0)
			{
				GameManager.mee.CheckResult();
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
