/*
 * Keeps one background track playing across scene loads, with Menu.bgPlaying marking that some
 * instance already owns it. Only an instance that finds the flag clear creates and starts the
 * looping source. Any instance is destroyed, clearing the flag, once the DBg preference is 1 or
 * the Ingame level is loaded.
 */
using System;
using UnityEngine;
using System.Collections;

public class BgSounds : MonoBehaviour {
	private AudioSource bg;
	public AudioClip a;
	public float vol;
	private bool checks;
	void Awake()
	{
		if (!Menu.bgPlaying)
		{		
			bg = gameObject.AddComponent<AudioSource>();
            bg.playOnAwake = true;
            bg.clip = a;
            bg.loop = true;
            bg.volume = vol; 
			bg.panLevel = UnityEngine.Random.Range(0.5f,0.95f);
            Menu.bgPlaying = true;
			bg.loop=true;
			bg.Play();
			 bg.panLevel = 0f;
			DontDestroyOnLoad(gameObject);
			
		}		
	}
	
	void Start () {
		
		StartCoroutine("checkSound");
		
	}
	

	
	void Update () {

		if(Menu.bgPlaying){
			if(PlayerPrefs.GetInt("DBg") == 1 || Application.loadedLevelName == "Ingame"  ){
				Menu.bgPlaying= false;
				Destroy(gameObject);		
			}
		}
		
		// bg stays null on instances that found the track already playing, so those never play
		// anything.
		if(bg != null && !bg.isPlaying)
		{
			bg.Play();
			bg.loop=true;
			bg.volume=vol;
		}
		
	}
	
	//Checking sound Event
	IEnumerator  checkSound()
	{
		yield return new WaitForSeconds(0.6f);
		checks=true;
	}
	
}
