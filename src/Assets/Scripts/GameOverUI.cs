/*
 * Runs the results screen after a race. On start it shows an ad picked by scene name and schedules
 * a second one. It then rescales every GUITexture under this object from the reference size
 * ScreenWidth×ScreenHeight to the real screen, and slides the items in with staggered iTween
 * moves. The result texts stay hidden until the slide-in is mostly done. Clicks are handled on
 * mouse release. Retry and home fade the screen, slide the items back out, and load the next scene
 * after one second.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour
{

    public GUITexture bg;
    #region play_Btm_variable
    public GUITexture retry;
    public GUITexture homeBtn;
    #endregion

    #region carOption_variable
    public GUITexture b1, b2, b3, b4, b5;
    #endregion

    #region routekms_variable
    public GUITexture title;
    #endregion

    #region social_btn_variable
    public GUITexture mg;
    public GUITexture leader;
    public GUITexture ach;
    public GUITexture share;
    #endregion

    #region all_Pos_variable
    /// <summary>
    /// Each *Pos is a target position in viewport units (0 to 1), and only its x is ever tweened.
    /// Each *PrePos is the position the object had in the scene, saved so UiBackTween can send it
    /// back.
    /// </summary>
    Vector3 b1Pos, b1PrePos;
    Vector3 b2Pos, b2PrePos;
    Vector3 b3Pos, b3PrePos;
    Vector3 b4Pos, b4PrePos;
    Vector3 b5Pos, b5PrePos;
    Vector3 titlePos, titlePrePos;
    Vector3 retryPos, retryPrePos;
    #endregion
    public GUIText distTxt;
    public GUIText overTakesTxt;
    public GUIText coinTxt;
    public GUIText scoreTxt;
    public GUIText moneyTxt;

    #region UI_Variables
    /// <summary>
    /// Scratch divisors that SetUIResolution overwrites for every texture; they carry no state
    /// between textures.
    /// </summary>
    private float DivideX;
    private float DivideY;
    private float DivideWidth;
    private float DivideHeight;
    /// <summary>
    /// The reference resolution the authored pixel insets were made for, set in the inspector and
    /// used by SetUIResolution.
    /// </summary>
    public float ScreenWidth;
    public float ScreenHeight;
    public GUITexture[] allTextures;
    #endregion

    /// <summary>
    /// A "Gameover" scene counts as a lost level, and any other scene that hosts this script counts
    /// as a completed one. Nothing is shown when no ads manager instance exists.
    /// </summary>
    void Awake()
    {
        if (Application.loadedLevelName == "Gameover")
        {
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
        }
        else
        {
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
        }
    }

    void Start()
    {
        // Invoke calls ShowAd after 0.92 s and Submit after 2 s.
        Invoke("ShowAd", 0.92f);
        Invoke("Submit", 2f);
        b1Pos = new Vector3(0.56F, 0.72F, 2.0F);
        b2Pos = new Vector3(0.56F, 0.625F, 2.0F);
        b3Pos = new Vector3(0.56F, 0.48F, 2.0F);
        b4Pos = new Vector3(0.56F, 0.36F, 2.0F);
        b5Pos = new Vector3(0.56F, 0.24F, 2.0F);
        titlePos = new Vector3(0.48F, 0.82F, 2.0F);
        retryPos = new Vector3(0.56F, 0.077F, 3);

        // These are captured before any tween starts, because every tween has a delay of at least
        // 0.5 s. So they hold the authored scene positions.
        b1PrePos = b1.transform.position;
        b2PrePos = b2.transform.position;
        b3PrePos = b3.transform.position;
        b4PrePos = b4.transform.position;
        b5PrePos = b5.transform.position;
        titlePrePos = title.transform.position;
        retryPrePos = retry.transform.position;

        bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // GetComponentsInChildren also returns a GUITexture on this object itself, and the result
        // replaces whatever was assigned in the inspector.
        allTextures = gameObject.transform.GetComponentsInChildren<GUITexture>();
        // The order is rescale, start the slide-in, hide the texts, then show them again at 1.2 s.
        // The earliest tweens end at 1.3 s (0.5 s delay plus 0.8 s).
        SetUIResolution();
        UiTween();
        setUiDeActive();
        Invoke("setUiActive", 1.2f);

        // Integer division, so on a 1920 px wide screen the font size is 1920 / 37 = 51.
        distTxt.fontSize = Screen.width / 37;
        overTakesTxt.fontSize = Screen.width / 37;
        coinTxt.fontSize = Screen.width / 37;
        scoreTxt.fontSize = Screen.width / 37;
        moneyTxt.fontSize = Screen.width / 37;
    }

    void setUiActive()
    {
        distTxt.enabled = true;
        overTakesTxt.enabled = true;
        coinTxt.enabled = true;
        scoreTxt.enabled = true;
        moneyTxt.enabled = true;
    }
    void setUiDeActive()
    {
        distTxt.enabled = false;
        overTakesTxt.enabled = false;
        coinTxt.enabled = false;
        scoreTxt.enabled = false;
        moneyTxt.enabled = false;
    }
    /// <summary>
    /// Delays are staggered: title, retry and b1 at 0.5 s, b2 at 0.6 s, b3 at 0.7 s, b4 and b5 at
    /// 0.8 s. Home, more-games and share move to x = 0.81 and are not stored for the return trip.
    /// </summary>
    void UiTween()
    {
        iTween.MoveTo(b1.gameObject, iTween.Hash("x", b1Pos.x, "time", 0.8F, "delay", 0.5, "easetype", "easeOutExpo"));
        iTween.MoveTo(b2.gameObject, iTween.Hash("x", b2Pos.x, "time", 0.8F, "delay", 0.6, "easetype", "easeOutExpo"));
        iTween.MoveTo(b3.gameObject, iTween.Hash("x", b3Pos.x, "time", 0.8F, "delay", 0.7, "easetype", "easeOutExpo"));
        iTween.MoveTo(b4.gameObject, iTween.Hash("x", b4Pos.x, "time", 0.8F, "delay", 0.8, "easetype", "easeOutExpo"));
        iTween.MoveTo(b5.gameObject, iTween.Hash("x", b5Pos.x, "time", 0.8F, "delay", 0.8, "easetype", "easeOutExpo"));
        iTween.MoveTo(title.gameObject, iTween.Hash("x", titlePos.x, "time", 0.8F, "delay", 0.5, "easetype", "easeOutExpo"));
        iTween.MoveTo(retry.gameObject, iTween.Hash("x", retryPos.x, "time", 0.8F, "delay", 0.5, "easetype", "easeOutExpo"));
        iTween.MoveTo(homeBtn.gameObject, iTween.Hash("x", 0.81F, "time", 0.8F, "delay", 0.5, "easetype", "easeOutExpo"));
        iTween.MoveTo(mg.gameObject, iTween.Hash("x", 0.81F, "time", 0.8F, "delay", 0.5, "easetype", "easeOutExpo"));
        iTween.MoveTo(share.gameObject, iTween.Hash("x", 0.81F, "time", 0.8F, "delay", 0.5, "easetype", "easeOutExpo"));
    }
    /// <summary>
    /// The texts are hidden first so they do not float over the moving items. Only the b1 to b5,
    /// title and retry items return to their saved x, so the home, more-games and share buttons
    /// stay where they are.
    /// </summary>
    void UiBackTween()
    {
        setUiDeActive();
        iTween.MoveTo(b1.gameObject, iTween.Hash("x", b1PrePos.x, "time", 0.8F, "delay", 0.1, "easetype", "easeOutExpo"));
        iTween.MoveTo(b2.gameObject, iTween.Hash("x", b2PrePos.x, "time", 0.8F, "delay", 0.2, "easetype", "easeOutExpo"));
        iTween.MoveTo(b3.gameObject, iTween.Hash("x", b3PrePos.x, "time", 0.8, "delay", 0.3, "easetype", "easeOutExpo"));
        iTween.MoveTo(b4.gameObject, iTween.Hash("x", b4PrePos.x, "time", 0.8F, "delay", 0.4, "easetype", "easeOutExpo"));
        iTween.MoveTo(b5.gameObject, iTween.Hash("x", b5PrePos.x, "time", 0.8F, "delay", 0.5, "easetype", "easeOutExpo"));
        iTween.MoveTo(title.gameObject, iTween.Hash("x", titlePrePos.x, "time", 0.8F, "delay", 0.1, "easetype", "easeOutExpo"));
        iTween.MoveTo(retry.gameObject, iTween.Hash("x", retryPrePos.x, "time", 0.8F, "delay", 0.1, "easetype", "easeOutExpo"));
    }

    void Loadmenu()
    {
        Application.LoadLevel("Menu");
    }

    void LoadGame()
    {
        // Loading reads this static name and loads that scene two seconds after its own Start.
        Loading.levelName = "Ingame";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Each test is a separate if rather than else-if, so a point inside two overlapping rects
    /// triggers both actions.
    /// </summary>
    void MouseClicked(Vector3 pos)
    {
        // GetScreenRect and Input.mousePosition are both in pixels from the bottom-left, so
        // Contains compares them directly.
        if (retry.GetScreenRect().Contains(pos))
        {
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
            BgFade.mee.FadeOut();
            // The load waits one second so the fade and the back tween, started in this same
            // frame, can play.
            Invoke("LoadGame", 1);
            UiBackTween();
        }
        if (homeBtn.GetScreenRect().Contains(pos))
        {
            Menu.bgPlaying = false;
            BgFade.mee.FadeOut();
            Invoke("Loadmenu", 1);
            UiBackTween();
        }
        if (mg.GetScreenRect().Contains(pos))
        {
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowMoreGames();
        }
        if (share.GetScreenRect().Contains(pos))
        {
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.Share();
        }
    }
    void Update()
    {

        // Acts when the primary button is released, not when it is pressed.
        if (Input.GetMouseButtonUp(0))
        {
            MouseClicked(Input.mousePosition);
        }

    }


    /// <summary>
    /// adjust resolution according to their sprite size-wise
    /// </summary>
    void SetUIResolution()
    {
        // Every inset part is scaled by real size over reference size. Example: with ScreenWidth
        // 1280, inset x 320 and Screen.width 1920, DivideX is 4 and the new x is 480. A zero part
        // gives an infinite divisor, so it stays zero as long as the reference is positive.
        foreach (GUITexture go in allTextures)
        {
            print(go);
            DivideX = ScreenWidth / go.pixelInset.x;
            DivideY = ScreenHeight / go.pixelInset.y;
            DivideWidth = ScreenWidth / go.pixelInset.width;
            DivideHeight = ScreenHeight / go.pixelInset.height;
            go.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
        }
    }

    /// <summary>
    /// Uses the same scene-name test as Awake, but asks for a full ad instead of a popup.
    /// </summary>
    void ShowAd()
    {
        if (Application.loadedLevelName == "Gameover")
        {
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
        }
        else
        {
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
        }
    }
    void Submit()
    {
    }
}
