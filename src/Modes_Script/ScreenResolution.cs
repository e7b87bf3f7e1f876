/*
 * Handles the main menu buttons. Start records the button positions, sizes every child GUITexture
 * relative to screen width, and slides the buttons in with staggered delays. When the mouse is
 * released over a button, the handler slides the buttons back, calls Menu.mee.menuBackTween and
 * plays BtnSound at the main camera. One second later Invoke loads carSelection, Settings or
 * Store.
 */
using System;
using UnityEngine;

public class ScreenResolution : MonoBehaviour
{
	public GUITexture[] allTextures;

	public GUITexture playBtn;

	public GUITexture settingsBtn;

	public GUITexture storeBtn;

	private Vector3 playBtnPos;

	private Vector3 playBtnPrePos;

	private Vector3 settingsBtnPos;

	private Vector3 settingsBtnPrePos;

	private Vector3 storeBtnPos;

	private Vector3 storeBtnPrePos;

	private float aspectRatio;

	private float scaledWidth;

	private float widthDivisor;

	private float heightDivisor;

	public AudioClip BtnSound;

	private void Start()
	{
		this.playBtnPos = new Vector3(0.18f, 0.564f, 1f);
		this.settingsBtnPos = new Vector3(0.74f, 0.425f, 1f);
		this.storeBtnPos = new Vector3(0.78f, 0.285f, 1f);
		// Each starting position is read before the tweens run, so menuBackTween can return every
		// button to its original x.
		this.playBtnPrePos = this.playBtn.transform.position;
		this.settingsBtnPrePos = this.settingsBtn.transform.position;
		this.storeBtnPrePos = this.storeBtn.transform.position;
		this.allTextures = base.transform.GetComponentsInChildren<GUITexture>();
		this.resolutionIndependent();
		this.menuTween();
	}

	private void menuTween()
	{
		// The delays of 0.5, 0.6 and 0.7 s make the buttons land one after another, at 1.3, 1.4
		// and 1.5 s.
		iTween.MoveTo(this.playBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.playBtnPos.x,
			"time",
			0.8f,
			"delay",
			0.5,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.settingsBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.settingsBtnPos.x,
			"time",
			0.8f,
			"delay",
			0.6,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.storeBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.storeBtnPos.x,
			"time",
			0.8f,
			"delay",
			0.7,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
	}

	/// <summary>
	/// The exit is staggered at 0.1, 0.2 and 0.3 s. The last button finishes at 1.1 s, just after
	/// the one-second scene load is queued to run.
	/// </summary>
	private void menuBackTween()
	{
		iTween.MoveTo(this.playBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.playBtnPrePos.x,
			"time",
			0.8f,
			"delay",
			0.1,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.settingsBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.settingsBtnPrePos.x,
			"time",
			0.8f,
			"delay",
			0.2,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.storeBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.storeBtnPrePos.x,
			"time",
			0.8f,
			"delay",
			0.3,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
	}

	private void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			this.Mouseclicked(Input.mousePosition);
		}
	}

	private void Mouseclicked(Vector3 pos)
	{
		if (this.playBtn.GetScreenRect().Contains(pos))
		{
			this.menuBackTween();
			// Depends on Menu.mee having been set by the Menu component's Start in this scene.
			Menu.mee.menuBackTween();
			// Invoke calls by name, so these strings must match the method names LoadNextPage,
			// LoadSettings and StorePage.
			base.Invoke("LoadNextPage", 1f);
			AudioSource.PlayClipAtPoint(this.BtnSound, GameObject.FindWithTag("MainCamera").transform.position);
		}
		if (this.settingsBtn.GetScreenRect().Contains(pos))
		{
			this.menuBackTween();
			Menu.mee.menuBackTween();
			base.Invoke("LoadSettings", 1f);
			AudioSource.PlayClipAtPoint(this.BtnSound, GameObject.FindWithTag("MainCamera").transform.position);
		}
		if (this.storeBtn.GetScreenRect().Contains(pos))
		{
			this.menuBackTween();
			Menu.mee.menuBackTween();
			base.Invoke("StorePage", 1f);
			AudioSource.PlayClipAtPoint(this.BtnSound, GameObject.FindWithTag("MainCamera").transform.position);
		}
	}

	private void LoadSettings()
	{
		Application.LoadLevel("Settings");
	}

	private void LoadNextPage()
	{
		Application.LoadLevel("carSelection");
	}

	private void StorePage()
	{
		Application.LoadLevel("Store");
	}

	/// <summary>
	/// Uses the same math as ModeSelection: the final width is Screen.width·w/1280 and the height
	/// keeps the inset's aspect. For example, a 320×80 inset gives aspect 4, widthDivisor 4 and
	/// heightDivisor 16, which is 320×80 again on a 1280-wide screen.
	/// </summary>
	private void resolutionIndependent()
	{
		foreach (GUITexture texture in this.allTextures)
		{
			if (texture.gameObject.tag != "bg")
			{
				this.buttoncalculations(texture.pixelInset.width, texture.pixelInset.height, 1280f, 800f);
				texture.pixelInset = new Rect(-(Screen.width / this.widthDivisor) / 2f, -(Screen.width / this.heightDivisor) / 2f, Screen.width / this.widthDivisor, Screen.width / this.heightDivisor);
			}
			else
			{
				texture.pixelInset = new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
			}
		}
	}

	private void calcAspectRatio(float buttonwidth, float buttonheight)
	{
		this.aspectRatio = buttonwidth / buttonheight;
	}

	private void calcScaledWidth(float buttonwidth, float pageres, float minscreen)
	{
		this.scaledWidth = buttonwidth * minscreen / pageres;
	}

	private void calcWidthDivisor(float minscreen, float scaledWidth)
	{
		this.widthDivisor = minscreen / scaledWidth;
	}

	private void calcHeightDivisor()
	{
		this.heightDivisor = this.aspectRatio * this.widthDivisor;
	}

	/// <summary>
	/// The order matters: each step reads the field written just before it, and heightDivisor needs
	/// both aspectRatio and widthDivisor.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		this.calcAspectRatio(buttonwidth, buttonheight);
		this.calcScaledWidth(buttonwidth, pageres, minscreen);
		this.calcWidthDivisor(minscreen, this.scaledWidth);
		this.calcHeightDivisor();
	}
}
