/*
 * Drives the main menu screen. Start stretches the background and strip textures to the screen,
 * stores itself in the static mee field, and starts iTween fades and slides that bring the menu
 * objects into view. menuBackTween plays the reverse: ScreenResolution calls it through mee just
 * before it loads another scene. Update casts a ray from the mouse every frame and acts on presses
 * over colliders, which it matches by name. OBMENOAdsManager.Instance is checked in both Awake and
 * Start, and each method makes a separate ad call for GameState.MENU.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public GUITexture BgTexture;

	public GUITexture blackStripTexture;

	public GameObject Bg;

	public GameObject titleStrip;

	public GameObject blackStrip;

	public GameObject Lb;

	public GameObject Ach;

	public GameObject Mg;

	public GameObject bar;

	private Vector3 titleFreewayPos;

	private Vector3 titleFreeWayPrePos;

	private Vector3 titleTRPos;

	private Vector3 titleTRPrePos;

	private Vector3 titleStripPos;

	private Vector3 titleStripPrePos;

	private Vector3 playeBtnPos;

	private Vector3 PlayBtnPrePos;

	private Vector3 settingsBtnPos;

	private Vector3 settingsBtnPrePos;

	private Vector3 storeBtnPos;

	private Vector3 storeBtnPrePos;

	private Vector3 mgBtnPos;

	/// <summary>
	/// Set in Start. ScreenResolution.Mouseclicked reads it without a null check, so this
	/// component's Start must run before any menu button is clicked.
	/// </summary>
	public static Menu mee;

	public static bool bgPlaying;

	/// <summary>
	/// Set to "menu" in Start. Other code can read it to tell which screen is showing.
	/// </summary>
	public static string currentPage;

	private void Awake()
	{
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.MENU);
		}
	}

	private void Start()
	{
		Menu.currentPage = "menu";
		Menu.mee = this;
		// The inset starts at (0,0) and spans the full screen, so the texture covers the whole
		// view at any resolution.
		this.BgTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		// The width is a fraction of the screen. For example, a 1280-pixel-wide screen gives 1280
		// / 1.3 ≈ 984.6 pixels.
		this.blackStripTexture.pixelInset = new Rect(0f, 0f, Screen.width / 1.3f, Screen.height);
		this.titleFreewayPos = new Vector3(-4.19f, 3.61f, -2.57f);
		this.titleTRPos = new Vector3(-1.86f, 2.52f, -3f);
		this.titleStripPos = new Vector3(-3.4f, 2.24f, -0.83f);
		// Records where the strip sits in the scene before any tween moves it, so menuBackTween
		// can return it to this x.
		this.titleStripPrePos = this.titleStrip.transform.position;
		this.playeBtnPos = new Vector3(0.9f, 1.17f, -7.57f);
		this.settingsBtnPos = new Vector3(1.05f, 0.8f, -7.57f);
		this.storeBtnPos = new Vector3(1.21f, 0.43f, -7.57f);
		this.mgBtnPos = new Vector3(-1.08f, 0.8f, -8.132558f);
		this.menuTween();
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
	}

	private void menuTween()
	{
		// MoveTo with only "x" leaves y and z alone. The 0.5 s delay lets the fades start first,
		// and the slide ends at 1.3 s.
		iTween.MoveTo(this.Mg.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.mgBtnPos.x,
			"time",
			0.8f,
			"delay",
			0.5,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.FadeTo(this.BgTexture.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(this.titleStrip.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.titleStripPos.x,
			"time",
			0.8f,
			"delay",
			0.5,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		// The strip fades only to 0.3 alpha, so it stays mostly see-through over the background.
		iTween.FadeTo(this.blackStripTexture.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0.3f,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.Lb.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.Ach.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.Mg.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.bar.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1f,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
	}

	/// <summary>
	/// Each tween here finishes in about one second. The background ends at 0.9 s and the title
	/// strip at 1.1 s, which lines up with the one-second Invoke in ScreenResolution that switches
	/// scenes.
	/// </summary>
	public void menuBackTween()
	{
		iTween.FadeTo(this.BgTexture.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.8f,
			"delay",
			0.1f,
			"easetype",
			iTween.EaseType.linear
		}));
		// Sends the strip back to the x it had in the scene before Start tweened it.
		iTween.MoveTo(this.titleStrip.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.titleStripPrePos.x,
			"time",
			1f,
			"delay",
			0.1f,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.FadeTo(this.blackStripTexture.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.5f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.Lb.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.Ach.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.Mg.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.FadeTo(this.bar.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			0f,
			"time",
			0.8,
			"delay",
			0,
			"easetype",
			iTween.EaseType.linear
		}));
	}

	/// <summary>
	/// Goes through the Loading scene and passes the scene to open next in the static
	/// Loading.levelName.
	/// </summary>
	private void LoadNextPage()
	{
		Application.LoadLevel("Loading");
		Loading.levelName = "Ingame";
	}

	private void Update()
	{
		RaycastHit raycastHit;
		// Only the first collider along the ray is tested, so a collider in front of a named one
		// hides it from clicks.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit))
		{
			if (raycastHit.collider.name == "Lb" && Input.GetMouseButtonDown(0))
			{
				MonoBehaviour.print(raycastHit.collider.name);
			}
			if (raycastHit.collider.name == "Ach" && Input.GetMouseButtonDown(0))
			{
			}
			// These checks react on the press frame (GetMouseButtonDown). ScreenResolution reacts
			// on release instead.
			if (raycastHit.collider.name == "Mg" && Input.GetMouseButtonDown(0) && OBMENOAdsManager.Instance)
			{
				OBMENOAdsManager.Instance.ShowMoreGames();
			}
		}
	}
}
