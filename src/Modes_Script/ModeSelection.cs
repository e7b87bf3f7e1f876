/*
 * Runs the mode-selection screen. Start records the button positions, stretches bg and shade,
 * resizes every child GUITexture relative to screen width, and slides the mode buttons in. When
 * the mouse is released over a button, the handler calls BgFade.mee.FadeOut, stores the chosen
 * mode string in the static gameMode, and loads the next scene one second later through Invoke.
 * PlayArea reads gameMode later to set up the chase car, the timer, the theme and the sound.
 */
using System;
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
	/// <summary>
	/// Holds one of "endlessOneWay", "onOnOne", "endlessTwoWay" or "animalMode". PlayArea compares
	/// it against "onOnOne" and "animalMode" by exact string.
	/// </summary>
	public static string gameMode;

	public GUITexture[] allTextures;

	public GUITexture bg;

	public GUITexture shade;

	public GUITexture endlessOwBtn;

	public GUITexture endlessTwBtn;

	public GUITexture onOnOneBtn;

	public GUITexture animalModeBtn;

	public GUITexture backBtn;

	private Vector3 eOpos;

	private Vector3 eOPrePos;

	private Vector3 eTpos;

	private Vector3 eTPrePos;

	private Vector3 onePos;

	private Vector3 onePrePos;

	private float aspectRatio;

	private float scaledWidth;

	private float widthDivisor;

	private float heightDivisor;

	private Vector3 animalPos;

	private Vector3 animalPrepos;

	private void Start()
	{
		// Invoke finds the method by its name string, so renaming ShowAd would break the call
		// without any compile error.
		base.Invoke("ShowAd", 0.85f);
		this.eOPrePos = this.endlessOwBtn.transform.position;
		this.eTPrePos = this.endlessTwBtn.transform.position;
		this.onePrePos = this.onOnOneBtn.transform.position;
		this.eOpos = new Vector3(0.34f, 0.62f, 5f);
		this.eTpos = new Vector3(0.66f, 0.62f, 5f);
		this.onePos = new Vector3(0.33f, 0.29f, 5f);
		this.animalPos = new Vector3(0.34f, 0.29f, 5f);
		this.bg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.shade.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		// Replaces the inspector array with the GUITexture components on this object and its
		// active children. If bg or shade are among them, resolutionIndependent overwrites the
		// insets set above.
		this.allTextures = base.transform.GetComponentsInChildren<GUITexture>();
		this.resolutionIndependent();
		this.UiTween();
	}

	private void ShowAd()
	{
	}

	private void UiTween()
	{
		iTween.MoveTo(this.endlessOwBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.eOpos.x,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.animalModeBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.animalPos.x,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.endlessTwBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.eTpos.x,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.onOnOneBtn.gameObject, iTween.Hash(new object[]
		{
			"x",
			this.onePos.x,
			"time",
			0.8f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
	}

	private void LoadNextLevel()
	{
		// Every mode except animalMode goes to ThemeSelection first. animalMode goes straight
		// through Loading into Ingame, because PlayArea uses the forest theme for it and never
		// reads the chosen theme.
		if (ModeSelection.gameMode != "animalMode")
		{
			Application.LoadLevel("ThemeSelection");
		}
		else
		{
			Loading.levelName = "Ingame";
			Application.LoadLevel("Loading");
		}
	}

	private void LoadPreLevel()
	{
		Application.LoadLevel("carSelection");
	}

	/// <summary>
	/// GetScreenRect and Input.mousePosition both use screen pixels with the origin at bottom left.
	/// The checks are separate ifs, so a point inside overlapping rects fires more than one branch.
	/// </summary>
	private void MouseClicked(Vector3 pos)
	{
		if (this.endlessOwBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			ModeSelection.gameMode = "endlessOneWay";
			base.Invoke("LoadNextLevel", 1f);
		}
		if (this.onOnOneBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			ModeSelection.gameMode = "onOnOne";
			base.Invoke("LoadNextLevel", 1f);
		}
		if (this.endlessTwBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			ModeSelection.gameMode = "endlessTwoWay";
			base.Invoke("LoadNextLevel", 1f);
		}
		if (this.animalModeBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			ModeSelection.gameMode = "animalMode";
			base.Invoke("LoadNextLevel", 1f);
		}
		// Back leaves gameMode as it was and returns to carSelection after the same one-second
		// fade.
		if (this.backBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			base.Invoke("LoadPreLevel", 1f);
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			this.MouseClicked(Input.mousePosition);
		}
	}

	/// <summary>
	/// Sizes each non-bg texture from screen width alone and keeps its inspector aspect. For
	/// example, a 256×128 inset gives aspect 2, scaledWidth 256·800/1280 = 160, widthDivisor
	/// 800/160 = 5 and heightDivisor 10. On a 1920-wide screen that is 384×192, centred as (-192,
	/// -96).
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
				// Textures tagged bg get a full-screen inset centred on their transform position
				// instead of the button math.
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
	/// The steps must run in this order because each one reads a field the previous one set. A zero
	/// inset height makes aspectRatio infinite, which drives the computed height to 0.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		this.calcAspectRatio(buttonwidth, buttonheight);
		this.calcScaledWidth(buttonwidth, pageres, minscreen);
		this.calcWidthDivisor(minscreen, this.scaledWidth);
		this.calcHeightDivisor();
	}
}
