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

	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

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
						buttoncalculations(allTexture.pixelInset.width,allTexture.pixelInset.height,1280f,800f);
						allTexture.pixelInset=new  Rect(-(Screen.width/ydashval)/2,-(Screen.width/zval)/2,Screen.width/ydashval,Screen.width/zval);
					}
					else
					{
						allTexture.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
					}
		}
	}
	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=buttonwidth*minscreen/pageres;
	}
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval=minscreen/xdashval;
	}
	void zfun()
	{
		zval=xval*ydashval;
	}

	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun (buttonwidth,buttonheight);
		xdashfun (buttonwidth,pageres,minscreen);
		ydashfun (minscreen,xdashval);
		zfun ();
	}
}
