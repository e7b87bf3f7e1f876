/*
 * Ends a run: stops play, scales labels and child textures to the screen width, shows the run's
 * stats from HudText and adds a money reward and the score to totals kept in PlayerPrefs.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	public GUIText distTxt;
	public GUIText overTakesTxt;
	public GUIText coinTxt;
	public GUIText scoreTxt;
	public GUIText moneyTxt;
	public int money;
	public  static GameOver mee;
	
	public GUITexture[] allTextures;
	
	void Start ()
	{
		PlayArea.mee.GameIsStarted = false;
		
		mee = this;
		
		distTxt.fontSize = Screen.width / 40;
		overTakesTxt.fontSize = Screen.width / 40;
		coinTxt.fontSize = Screen.width / 40;
		scoreTxt.fontSize = Screen.width / 40;
		moneyTxt.fontSize = Screen.width / 40;
		
		allTextures = GetComponentsInChildren<GUITexture>();
		resolutionIndependent();
		
		distTxt.text = HudText.mee.kiloMeter.ToString() + "." + HudText.mee.meter.ToString() + "kms";
		overTakesTxt.text = HudText.mee.overTakes.ToString();
		coinTxt.text = HudText.mee.coins.ToString();
		scoreTxt.text = HudText.mee.score.ToString();
		
		// Example: score 500, 3 coins, 2 km and 4 overtakes give 50 + 30 + 200 + 40 = 320; the
		// score division is integer, so 509 also gives 50.
		money = HudText.mee.score / 10 + HudText.mee.coins * 10 + HudText.mee.kiloMeter * 100 + HudText.mee.overTakes * 10;	 
		print("money " + money);
		// Adds to the stored total instead of replacing it; a missing key reads as 0.
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + money);
		PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + HudText.mee.score);
		moneyTxt.text = "$ " + PlayerPrefs.GetInt("money").ToString();
		print("money in plyer prefbs " + PlayerPrefs.GetInt("money"));
	}

	void UiTween ()
	{

	}

	void UiBackTween ()
	{

	}
	
	float aspectRatio;
	float scaledWidth;
	float widthDivisor;
	float heightDivisor;
	void resolutionIndependent()
	{
		foreach(GUITexture texture in allTextures) 
		{
			if(texture.gameObject.tag != "bg"  )
			{
				// Fills the shared divisor fields for this texture, so it must run before the next
				// line. Example: a 256x128 inset gives aspect 2, scaled width 160 and divisors 5
				// and 10, so on a 1000-wide screen it becomes 200x100, centred. Height also uses
				// Screen.width, which keeps the aspect ratio.
				buttoncalculations(texture.pixelInset.width, texture.pixelInset.height, 1280, 800);
				texture.pixelInset = new Rect(-(Screen.width/widthDivisor)/2,-(Screen.width/heightDivisor)/2,Screen.width/widthDivisor , Screen.width/heightDivisor);

			}
			else
			{
				// Background textures fill the whole screen, centred on the object.
				texture.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
			}
		}
	}
	void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
		}
	}
	
	void calcAspectRatio(float buttonwidth, float buttonheight)
	{
		aspectRatio = buttonwidth/buttonheight;
	}
	
	void calcScaledWidth(float buttonwidth, float pageres, float minscreen)
	{
		scaledWidth = buttonwidth*minscreen/pageres;
	}
	
	void calcWidthDivisor(float minscreen, float scaledWidth)
	{
		widthDivisor = minscreen/scaledWidth  ;
	}
	
	void calcHeightDivisor()
	{
		heightDivisor = aspectRatio*widthDivisor ;
	}
	
	/// <summary>
	/// The order matters because the height divisor reads the aspect ratio and width divisor that
	/// the earlier steps set.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		calcAspectRatio(buttonwidth, buttonheight);
		calcScaledWidth(buttonwidth, pageres, minscreen);
		calcWidthDivisor(minscreen, scaledWidth);
		calcHeightDivisor();
	}
	
}
