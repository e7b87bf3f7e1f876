/*
 * Lays out a store page. Start stretches the background and shade over the screen and rescales
 * every child GUITexture from the reference ScreenWidth by ScreenHeight to the real screen. A
 * left-button release on the close button fades out and, half a second later, returns to the scene
 * named by Menu.currentPage.
 */
using UnityEngine;
using System.Linq;

public class StorePage : MonoBehaviour {

	//Elements
	public GUITexture bg;
	public GUITexture shade;
	public GUITexture closeBtn;
	public GUITexture mg;

	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	
	
	
	public float ScreenWidth;
	public float ScreenHeight;
	public GUITexture[] allTextures;
	
	// Use this for initialization
	void Start ()
	{
		//Get Elements
		bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		shade.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
	}

	void LoadMenu()
	{
		Application.LoadLevel("Menu");
	}

	void LoadCarSel()
	{
		Application.LoadLevel("carSelection");
	}


	void MouseClicked(Vector3 pos)
	{

		if(closeBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();

			// Any other page value fades out without loading a scene.
			if(Menu.currentPage=="menu")
			{
				Invoke("LoadMenu",0.5f);

			}
			else if(Menu.currentPage=="carSelection")
			{
				Invoke("LoadCarSel",0.5f);

			}
		}



	}

	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			MouseClicked(Input.mousePosition);
		}
	}

	void SetUIResolution()
	{
		foreach(GUITexture allTexture in allTextures)
		{
			print(allTexture);
			DivideX = ScreenWidth/allTexture.pixelInset.x;
			DivideY = ScreenHeight/allTexture.pixelInset.y;
			DivideWidth = ScreenWidth/allTexture.pixelInset.width;
			DivideHeight = ScreenHeight/allTexture.pixelInset.height;
			
			
			// Each divisor is reference over inset, so every field becomes inset * screen /
			// reference. For example, x 320 at reference width 1280 becomes 480 on a 1920-wide
			// screen.
			allTexture.pixelInset = new Rect (Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
			
			
		}
		
	}
}
