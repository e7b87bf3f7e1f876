/*
 * Drives a settings board. Start stretches the background and shade over the screen, resizes every
 * child GUITexture for the current resolution, and slides the board in with iTween. Each
 * left-button release is hit-tested against the buttons. The close button fades out, slides the
 * board away and loads Menu half a second later.
 */
using System;
using System.Linq;
using UnityEngine;

public class Settings : MonoBehaviour {

	public GameObject board;
	public GUITexture[] allTextures;
	public GUITexture bg;
	public GUITexture shade;
	public GUITexture closeBtn;
	public GUITexture mg;
	public GUITexture fb;

	private float aspectRatio;
	private float scaledWidth;
	private float widthDivisor;
	private float heightDivisor;

	public AudioClip BtnSound;


	// Use this for initialization
	void Start () {
		bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		shade.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		//resolution independent...
		resolutionIndependent();

		iTween.MoveTo(board.gameObject, iTween.Hash("y",0, "time",.8f,"delay",0,"easetype","easeOutExpo"));
	}
	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			MouseClicked(Input.mousePosition);
		}
	}

	void LoadMenu()
	{
		Application.LoadLevel("Menu");
	}

	void MouseClicked(Vector3 pos)
	{
		if(closeBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			iTween.MoveTo(board.gameObject, iTween.Hash("y",1.15, "time",.8f,"delay",0,"easetype","easeOutExpo"));
			// The delay lets the fade and the slide play before the scene changes.
			Invoke("LoadMenu",0.5f);
			AudioSource.PlayClipAtPoint(BtnSound, GameObject.FindWithTag("MainCamera").transform.position);
		}

		if(mg.GetScreenRect().Contains(pos))
		{
		}
		if(fb.GetScreenRect().Contains(pos))
		{
			print ("ok");
		}
	}

	void resolutionIndependent()
	{
		foreach (GUITexture allTexture in allTextures) {
					if(allTexture.gameObject.tag!="bg")
					{
						// This call fills widthDivisor and heightDivisor, which the next line
						// reads, so it must run first. Take a 200x100 inset: scaledWidth is
						// 200*800/1280 = 125, widthDivisor is 800/125 = 6.4 and heightDivisor is
						// 2*6.4 = 12.8, so a 1280-wide screen gives 200x100 again.
						buttoncalculations(allTexture.pixelInset.width,allTexture.pixelInset.height,1280f,800f);
						// Both sides scale with Screen.width, which keeps the button's aspect
						// ratio. The negative half-size offsets centre it on its position.
						allTexture.pixelInset=new  Rect(-(Screen.width/widthDivisor)/2,-(Screen.width/heightDivisor)/2,Screen.width/widthDivisor,Screen.width/heightDivisor);
					}
					else
					{
						allTexture.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
					}
		}
	}
	void calcAspectRatio(float buttonwidth,float buttonheight)
	{
		aspectRatio=buttonwidth/buttonheight;
	}
	void calcScaledWidth(float buttonwidth,float pageres,float minscreen)
	{
		scaledWidth=buttonwidth*minscreen/pageres;
	}
	void calcWidthDivisor(float minscreen,float scaledWidth)
	{
		widthDivisor=minscreen/scaledWidth;
	}
	void calcHeightDivisor()
	{
		heightDivisor=aspectRatio*widthDivisor;
	}

	/// <summary>
	/// The order matters because heightDivisor needs the aspectRatio and widthDivisor set by the
	/// earlier steps.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		calcAspectRatio (buttonwidth,buttonheight);
		calcScaledWidth (buttonwidth,pageres,minscreen);
		calcWidthDivisor (minscreen,scaledWidth);
		calcHeightDivisor ();
	}
}
