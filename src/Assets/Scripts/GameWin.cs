using UnityEngine;

public class GameWin : MonoBehaviour
{
    public GUIText distTxt;
    public GUIText overTakesTxt;
    public GUIText coinTxt;
    public GUIText scoreTxt;

    public int money;
    public GUITexture bg;
    public GUITexture shade;
    public GUITexture retry;
    public GUITexture homeBtn;
    public GUITexture upgradeBtn;

    public GUITexture[] allTextures;

    private float xval;
    private float xdashval;
    private float ydashval;
    private float zval;

    void Start()
    {
        Invoke("ShowAd", 1);
        distTxt.fontSize = Screen.width / 35;
        overTakesTxt.fontSize = Screen.width / 35; ;
        coinTxt.fontSize = Screen.width / 35; ;
        scoreTxt.fontSize = Screen.width / 35; ;

        bg.pixelInset = new Rect(0, 0, (float)Screen.width, (float)Screen.height);
        shade.pixelInset = new Rect(0, 0, (float)Screen.width, (float)Screen.height);
        allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();
        resolutionIndependent();

        distTxt.text = HudText.mee.kiloMeter.ToString() + "." + HudText.mee.meter.ToString() + "kms";
        overTakesTxt.text = HudText.mee.overTakes.ToString();
        coinTxt.text = HudText.mee.coins.ToString();
        scoreTxt.text = HudText.mee.score.ToString();
    }

    void resolutionIndependent()
    {
        foreach (GUITexture go in allTextures)
        {
            if (go.gameObject.tag != "bg")
            {
                buttoncalculations(go.pixelInset.width, go.pixelInset.height, 1280, 800);
                go.pixelInset = new Rect(-(Screen.width / ydashval) / 2, -(Screen.width / zval) / 2, Screen.width / ydashval, Screen.width / zval);
            }
            else
            {
                go.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
            }
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            MouseClicked(Input.mousePosition);
        }
    }

    void MouseClicked(Vector3 pos)
    {
        if (retry.GetScreenRect().Contains(pos))
        {
            BgFade.mee.FadeOut();
            Loading.levelName = "Ingame";
            Application.LoadLevel("Loading");
        }
        if (homeBtn.GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("Menu");
        }
        if (upgradeBtn.GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("carSelection");
        }
    }




    void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;
    }

    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }

    void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }

    void zfun()
    {
        zval = xval * ydashval;
    }

    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }


    void ShowAd()
    {
    }
}
