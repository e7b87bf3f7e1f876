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
		
		money = HudText.mee.score / 10 + HudText.mee.coins * 10 + HudText.mee.kiloMeter * 100 + HudText.mee.overTakes * 10;	 
		print("money " + money);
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
	
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	void resolutionIndependent()
	{
		foreach(GUITexture texture in allTextures) 
		{
			if(texture.gameObject.tag != "bg"  )
			{
				buttoncalculations(texture.pixelInset.width, texture.pixelInset.height, 1280, 800);
				texture.pixelInset = new Rect(-(Screen.width/ydashval)/2,-(Screen.width/zval)/2,Screen.width/ydashval , Screen.width/zval);

			}
			else
			{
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
	
	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth*minscreen/pageres;
	}
	
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval  ;
	}
	
	void zfun()
	{
		zval = xval*ydashval ;
	}
	
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
}
