/*
 * Fills in the win screen. It reads distance, overtakes, coins and score from HudText.mee.
 * Textures tagged "bg" are stretched to cover the screen. Every other texture is resized from a
 * 1280-wide reference so it keeps its shape, and is centred on its position. Clicks on release go
 * to retry, home or car upgrade.
 */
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

    /// <summary>
    /// Scratch values that buttoncalculations fills for one texture and resolutionIndependent reads
    /// right away. aspectRatio must be set before heightDivisor.
    /// </summary>
    private float aspectRatio;
    private float scaledWidth;
    private float widthDivisor;
    private float heightDivisor;

    void Start()
    {
        Invoke("ShowAd", 1);
        distTxt.fontSize = Screen.width / 35;
        overTakesTxt.fontSize = Screen.width / 35;
        coinTxt.fontSize = Screen.width / 35;
        scoreTxt.fontSize = Screen.width / 35;

        bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        shade.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();
        resolutionIndependent();

        // Shown as whole kilometres, a dot, then tenths, so 3 and 7 give "3.7kms".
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
                // The height is also taken from Screen.width, which keeps each button's aspect
                // ratio. The negative half-size offset centres the texture on its transform
                // position.
                go.pixelInset = new Rect(-(Screen.width / widthDivisor) / 2, -(Screen.width / heightDivisor) / 2, Screen.width / widthDivisor, Screen.width / heightDivisor);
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




    void calcAspectRatio(float buttonwidth, float buttonheight)
    {
        aspectRatio = buttonwidth / buttonheight;
    }

    void calcScaledWidth(float buttonwidth, float pageres, float minscreen)
    {
        scaledWidth = buttonwidth * minscreen / pageres;
    }

    void calcWidthDivisor(float minscreen, float scaledWidth)
    {
        widthDivisor = minscreen / scaledWidth;
    }

    void calcHeightDivisor()
    {
        heightDivisor = aspectRatio * widthDivisor;
    }

    /// <summary>
    /// Works out to a width of Screen.width × buttonwidth / pageres and a height of Screen.width ×
    /// buttonheight / pageres, so minscreen cancels out. Example: a 256×128 button gives aspect 2,
    /// scaled width 160 and divisors 5 and 10. On a 1920 px screen that makes it 384×192.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        calcAspectRatio(buttonwidth, buttonheight);
        calcScaledWidth(buttonwidth, pageres, minscreen);
        calcWidthDivisor(minscreen, scaledWidth);
        calcHeightDivisor();
    }


    void ShowAd()
    {
    }
}
