/*
 * Sets up and starts gameplay. Awake sizes the help and countdown textures, sets maxSpeed from
 * CarSelection.currentCar, and either shows the help page (when MenuIntro.showHelp is set) or
 * starts the countdown. The PlayArea Animator stays off until the countdown ends. Start publishes
 * mee, sets globalSpeed to minSpeed, and shows or hides the chase car and timer depending on the
 * onOnOne mode. It then activates the area for the chosen theme, or the forest theme for
 * animalMode, and chooses the background music.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayArea : MonoBehaviour
{
	public static float globalSpeed;

	public float maxSpeed;

	public float minSpeed;

	public static PlayArea mee;

	public GameObject[] allAreas;

	public GameObject forestTheme;

	public GUITexture countingTexture;

	public GUITexture helpBg;

	public GUITexture helpOk;

	public GameObject HelpPage;

	public bool GameIsStarted;

	private int randomArea;

	private void Awake()
	{
		Input.multiTouchEnabled = true;
		// Awake runs before Start, so Start replaces this Animator speed with minSpeed.
		PlayArea.globalSpeed = base.gameObject.GetComponent<Animator>().speed;
		this.CheckSpeed();
		this.helpBg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.helpOk.pixelInset = new Rect(0f, 0f, Screen.width / 15, Screen.height / 10f);
		this.GameIsStarted = false;
		if (MenuIntro.showHelp)
		{
			MenuIntro.showHelp = false;
			this.HelpPage.SetActive(true);
			this.countingTexture.enabled = false;
		}
		else
		{
			this.HelpPage.SetActive(false);
			this.countingTexture.enabled = true;
			base.StartCoroutine("StartCountDown");
		}
		this.countingTexture.pixelInset = new Rect(0f, 0f, Screen.width / 8f, Screen.height / 5f);
		// Disabling the Animator holds the area still until StartCountDown turns it back on.
		GameObject.Find("PlayArea").GetComponent<Animator>().enabled = false;
	}

	private void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			this.MouseClicked(Input.mousePosition);
		}
	}

	private void MouseClicked(Vector3 pos)
	{
		// The click only counts while the help page is active, so later clicks on the same spot
		// cannot start a second countdown.
		if (this.helpOk.GetScreenRect().Contains(pos) && this.HelpPage.activeInHierarchy)
		{
			this.HelpPage.SetActive(false);
			this.countingTexture.enabled = true;
			base.StartCoroutine("StartCountDown");
		}
	}

	/// <summary>
	/// Shows Count_3, Count_2 and Count_1 for one second each, then enables the Animator after 3 s
	/// in total. The timer is started only in onOnOne.
	/// </summary>
	private IEnumerator StartCountDown()
	{
		this.countingTexture.texture = (Resources.Load("Count_3") as Texture2D);
		yield return new WaitForSeconds(1f);
		this.countingTexture.texture = (Resources.Load("Count_2") as Texture2D);
		yield return new WaitForSeconds(1f);
		this.countingTexture.texture = (Resources.Load("Count_1") as Texture2D);
		yield return new WaitForSeconds(1f);
		this.countingTexture.enabled = false;
		this.GameIsStarted = true;
		GameObject.Find("PlayArea").GetComponent<Animator>().enabled = true;
		if (ModeSelection.gameMode == "onOnOne")
		{
			Timer.isStarted = true;
		}
		yield break;
	}

	/// <summary>
	/// For currentCar from 1 to 10, maxSpeed is 10 + 2·currentCar; for example, car 4 gives 18. Any
	/// other value, including 0, falls through to 10.
	/// </summary>
	private void CheckSpeed()
	{
		if (CarSelection.currentCar == 1)
		{
			this.maxSpeed = 12f;
		}
		else if (CarSelection.currentCar == 2)
		{
			this.maxSpeed = 14f;
		}
		else if (CarSelection.currentCar == 3)
		{
			this.maxSpeed = 16f;
		}
		else if (CarSelection.currentCar == 4)
		{
			this.maxSpeed = 18f;
		}
		else if (CarSelection.currentCar == 5)
		{
			this.maxSpeed = 20f;
		}
		else if (CarSelection.currentCar == 6)
		{
			this.maxSpeed = 22f;
		}
		else if (CarSelection.currentCar == 7)
		{
			this.maxSpeed = 24f;
		}
		else if (CarSelection.currentCar == 8)
		{
			this.maxSpeed = 26f;
		}
		else if (CarSelection.currentCar == 9)
		{
			this.maxSpeed = 28f;
		}
		else if (CarSelection.currentCar == 10)
		{
			this.maxSpeed = 30f;
		}
		else
		{
			this.maxSpeed = 10f;
		}
	}

	private void CheckSound()
	{
		// GameObject.Find returns only active objects, so both sound objects must be active when
		// this runs for either lookup to succeed.
		if (ModeSelection.gameMode == "animalMode")
		{
			GameObject.Find("BgSoundPlayarea").SetActive(false);
			GameObject.Find("BgSoundPlayareaJungle").SetActive(true);
		}
		else
		{
			GameObject.Find("BgSoundPlayarea").SetActive(true);
			GameObject.Find("BgSoundPlayareaJungle").SetActive(false);
		}
	}

	private void Start()
	{
		PlayArea.mee = this;
		PlayArea.globalSpeed = this.minSpeed;
		if (ModeSelection.gameMode == "onOnOne")
		{
			// FindGameObjectWithTag also finds only active objects, so the ChaseCar must be active
			// in the scene for both branches.
			GameObject.FindGameObjectWithTag("ChaseCar").SetActive(true);
			Timer.mee.timerGui.transform.position = new Vector3(0.01f, 0.92f, 0.52f);
			Timer.mee.timerBar.enabled = true;
		}
		else
		{
			GameObject.FindGameObjectWithTag("ChaseCar").SetActive(false);
			Timer.mee.timerGui.transform.position = new Vector3(-5f, 0.6f, 0f);
			Timer.mee.timerBar.enabled = false;
		}
		if (ModeSelection.gameMode != "animalMode")
		{
			MonoBehaviour.print(ModeSelection.gameMode + "gamemode");
			// Maps desert to 0, forest to 1, city to 2 and snow to 3. An unmatched theme keeps
			// randomArea's existing value (0 on a fresh component). allAreas needs at least four
			// entries for snow.
			if (ThemeSelction.mee.currentTheme == "desert")
			{
				this.randomArea = 0;
			}
			else if (ThemeSelction.mee.currentTheme == "snow")
			{
				this.randomArea = 3;
			}
			else if (ThemeSelction.mee.currentTheme == "city")
			{
				this.randomArea = 2;
			}
			else if (ThemeSelction.mee.currentTheme == "forest")
			{
				this.randomArea = 1;
			}
			else
			{
			}
			for (int i = 0; i < this.allAreas.Length; i++)
			{
				this.allAreas[i].SetActive(false);
			}
			this.forestTheme.SetActive(false);
			this.allAreas[this.randomArea].SetActive(true);
		}
		else
		{
			for (int j = 0; j < this.allAreas.Length; j++)
			{
				this.allAreas[j].SetActive(false);
			}
			this.forestTheme.SetActive(true);
			// The wider camera view is applied only for the forest scene used by animalMode.
			GameObject.FindGameObjectWithTag("MainCamera").camera.fieldOfView = 53f;
		}
		this.CheckSound();
	}
}
