/*
 * Plays clip a from an AudioSource added at runtime when the Sound preference is 1, and otherwise
 * deactivates the object. With bgLoop set, Update restarts the clip whenever it stops and
 * reapplies the pan and volume.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour
{

	private AudioSource bg;
	public AudioClip a;
	public bool bgLoop;
	public float vol = 1.0f;
	public float panL = 0.4f;
	void Awake()
	{

		if (PlayerPrefs.GetInt ("Sound") == 1) {
						gameObject.SetActive (true);
						bg = gameObject.AddComponent<AudioSource> ();
						bg.playOnAwake = true;
						bg.clip = a;
						bg.panLevel = panL;
						bg.volume = vol;
						bg.loop = bgLoop;
			bg.PlayOneShot(a,3);
				} else {
						gameObject.SetActive (false);
				}
		
		
		
	}
	void Start () 
	{
		if(PlayerPrefs.GetInt("Sound")==0){bg.Stop();}
		
	}

	
	void Update ()
	{

		if(bgLoop && !bg.isPlaying)
		{
			bg.Play();
			bg.panLevel =panL;
			bg.volume=vol;
		}

	}


}
