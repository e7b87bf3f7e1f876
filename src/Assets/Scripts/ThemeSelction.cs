/*
 * Runs the theme picker. Start publishes the instance through mee, stretches the background and
 * shade, and rescales every child GUITexture from the reference ScreenWidth by ScreenHeight to the
 * current screen. Clicking a theme records its name, fades out and, after half a second, loads the
 * Loading scene with Ingame as its target. The back button returns to ModeSlection the same way.
 */
using UnityEngine;
using System.Linq;

public class ThemeSelction : MonoBehaviour {
	
	//Elements
	public GUITexture bg;
	public GUITexture shade;
	public GUITexture desertTheme;
	public GUITexture snowTheme;
	public GUITexture cityTheme;
	public GUITexture forestTheme;
	public GUITexture backBtn;
	/// <summary>
	/// Holds the last theme clicked: desert, snow, city or forest.
	/// </summary>
	public string currentTheme;
	public static ThemeSelction mee;
	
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
		mee = this;
		//Get Elements
		bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		shade.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
	}

	void LoadGame()
	{
		// The static Loading.levelName is assigned before the Loading scene loads, so the value is
		// already in place when that scene starts.
		Loading.levelName = "Ingame";
		Application.LoadLevel("Loading");
	}
		
	void MouseClicked(Vector3 pos)
	{
		
		if(desertTheme.GetScreenRect().Contains(pos))
		{
			currentTheme = "desert";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);

		}
		if(snowTheme.GetScreenRect().Contains(pos))
		{
			currentTheme = "snow";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);
			
		}
		if(cityTheme.GetScreenRect().Contains(pos))
		{
			currentTheme = "city";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);
			
		}
		if(forestTheme.GetScreenRect().Contains(pos))
		{
			currentTheme = "forest";
			BgFade.mee.FadeOut();
			Invoke("LoadGame",0.5f);
			
		}
		if(backBtn.GetScreenRect().Contains(pos))
		{
			BgFade.mee.FadeOut();
			Invoke("LoadPreLevel",0.5f);
		}
		
		
		
	}

	void LoadPreLevel()
	{
		Application.LoadLevel("ModeSlection");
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
			
			
			// This works out to inset * screen / reference on each axis. At a 1280 reference
			// width, a 640-wide inset fills half of any screen width.
			allTexture.pixelInset = new Rect (Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
			
			
		}
		
	}
}
