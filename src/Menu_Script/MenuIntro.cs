/*
 * Runs the title screen. Start stretches the background, sets showHelp so that gameplay shows its
 * help page once, and stores "button" under the controllerInput preference. It then tweens the
 * title pieces and the tap-to-continue prompt into view. A press on the collider named
 * "taptocontinue" plays menuBackTween, which sends those pieces back to the positions recorded in
 * Start and fades them out. One second later Invoke loads the Menu scene.
 */
using UnityEngine;

public class MenuIntro : MonoBehaviour
{
	public GameObject titleFreeway;

	public GameObject titleTR;

	public GameObject titleStrip;

	public GameObject Bg;

	public GameObject tapTopContinue;

	public GUITexture BgTexture;

	private Vector3 titleFreewayPos;

	private Vector3 titleFreeWayPrePos;

	private Vector3 titleTRPos;

	private Vector3 titleTRPrePos;

	private Vector3 titleStripPos;

	private Vector3 titleStripPrePos;

	private Vector3 tapPos;

	private Vector3 tapPrePos;

	/// <summary>
	/// Set true on every Start here. PlayArea.Awake reads it and clears it, so only the first
	/// gameplay scene after the intro shows its help page.
	/// </summary>
	public static bool showHelp;

	private void Start()
	{
		MenuIntro.showHelp = true;
		this.BgTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.titleFreewayPos = new Vector3(-4.19f, 3.61f, -2.57f);
		// Each starting position is read before menuTween moves anything, and menuBackTween slides
		// the objects back to these x values.
		this.titleFreeWayPrePos = this.titleFreeway.transform.position;
		this.titleTRPos = new Vector3(-1.86f, 2.52f, -3f);
		this.titleTRPrePos = this.titleTR.transform.position;
		// This is not a position: ScaleTo uses its x and y (11.8, 5.39) as the strip's target
		// scale.
		this.titleStripPos = new Vector3(11.8f, 5.39f, 1f);
		this.titleStripPrePos = this.titleStrip.transform.position;
		this.tapPos = new Vector3(4.12f, -2.88f, -1.98f);
		this.tapPrePos = this.tapTopContinue.transform.position;
		// Runs on every visit to this screen and overwrites any stored controllerInput value with
		// "button".
		PlayerPrefs.SetString("controllerInput", "button");
		this.menuTween();
	}

	private void menuTween()
	{
		iTween.FadeTo(this.BgTexture.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			0.5f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(this.titleFreeway.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.titleFreewayPos.x,
			"time",
			0.8f,
			"delay",
			0.7,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.titleTR.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.titleTRPos.x,
			"time",
			0.8f,
			"delay",
			0.7,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		// The prompt arrives last. With a 1.5 s delay and a 0.8 s move it settles at 2.3 s.
		iTween.MoveTo(this.tapTopContinue.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.tapPos.x,
			"time",
			0.8f,
			"delay",
			1.5f,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.ScaleTo(this.titleStrip.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.titleStripPos.x,
			"y",
			this.titleStripPos.y,
			"time",
			0.5f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeInBack
		}));
		iTween.FadeTo(this.titleStrip.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
	}

	/// <summary>
	/// The background fade starts after 0.5 s and lasts 0.5 s, so it ends at the one-second mark
	/// when Update's Invoke loads Menu.
	/// </summary>
	private void menuBackTween()
	{
		iTween.FadeTo(this.BgTexture.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.5f,
			"delay",
			0.5,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(this.titleFreeway.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.titleFreeWayPrePos.x,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.titleTR.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.titleTRPrePos.x,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.tapTopContinue.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.tapPrePos.x,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.FadeTo(this.titleStrip.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.5f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
	}

	private void LoadNextPage()
	{
		Application.LoadLevel("Menu");
	}

	private void Update()
	{
		RaycastHit raycastHit;
		// The && chain short-circuits in order: raycast hit, then collider name, then a press this
		// frame.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit) && raycastHit.collider.name == "taptocontinue" && Input.GetMouseButtonDown(0))
		{
			this.menuBackTween();
			base.Invoke("LoadNextPage", 1f);
		}
	}
}
