/*
 * Drives the in-race pause menu. Start sizes each pause texture as a fraction of the screen and
 * fades the black cover out over one second. It also puts the selection marker on the dot for the
 * stored controller choice and hides the pause page. Pausing sets the static gamePause flag, which
 * HudText checks, and sets Time.timeScale to 0. Resume, restart and home set the time scale back
 * to 1.
 */
using UnityEngine;

public class GamePause : MonoBehaviour
{
    public GameObject pausePage;
    /// <summary>
    /// A static flag, so other scripts can check it without a reference. Start resets it to false
    /// each time this scene loads.
    /// </summary>
    public static bool gamePause;
    #region completePauseUiVariables
    public GUITexture blackScreen;
    public GUITexture menuBtn;
    public GUITexture pauseBtn;
    public GUITexture pauseShader;
    public GUITexture closeBtn;
    public GUITexture pauseBg;
    public GUITexture pauseTitle;
    public GUITexture tiltOptionBtn;
    public GUITexture arrowOptionBtn;
    public GUITexture dot1;
    public GUITexture dot2;
    public GUITexture selectedBtn;
    public GUITexture restartBtn;
    public GUITexture homeBtn;
    public GUITexture resumeBtn;
    public GUITexture tiltBtn;
    public GUITexture arrowBtn;
    #endregion

    void Start()
    {
        iTween.FadeTo(blackScreen.gameObject, iTween.Hash("alpha", 0, "time", 1.0F, "delay", 0, "easetype", "linear"));
        // Every inset starts at (0,0), so each texture's bottom-left corner sits at its transform
        // position. The sizes are screen fractions, such as 1920 / 15 = 128 px wide for the menu
        // button.
        menuBtn.pixelInset = new Rect(0, 0, (Screen.width / 15), (Screen.height / 10));
        blackScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        pauseBtn.pixelInset = new Rect(0, 0, (Screen.width / 16), (Screen.height / 11));
        pauseShader.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        closeBtn.pixelInset = new Rect(0, 0, (Screen.width / 17), (Screen.height / 10));
        pauseBg.pixelInset = new Rect(0, 0, (Screen.width / 1.5f), (Screen.height / 1.5f));
        pauseTitle.pixelInset = new Rect(0, 0, (Screen.width / 3f), (Screen.height / 9f));
        tiltOptionBtn.pixelInset = new Rect(0, 0, (Screen.width / 4), (Screen.height / 5.5f));
        arrowOptionBtn.pixelInset = new Rect(0, 0, (Screen.width / 4), (Screen.height / 5.5f));
        dot1.pixelInset = new Rect(0, 0, (Screen.width / 20), (Screen.height / 12));
        dot2.pixelInset = new Rect(0, 0, (Screen.width / 20), (Screen.height / 12));
        selectedBtn.pixelInset = new Rect(0, 0, (Screen.width / 20), (Screen.height / 12));
        restartBtn.pixelInset = new Rect(0, 0, (Screen.width / 4.5f), (Screen.height / 11f));
        homeBtn.pixelInset = new Rect(0, 0, (Screen.width / 6f), (Screen.height / 13f));
        resumeBtn.pixelInset = new Rect(0, 0, (Screen.width / 2.5f), (Screen.height / 8f));

        // The "tilt" choice puts the marker on dot1 and "button" puts it on dot2. Any other stored
        // value, including the empty string GetString returns for a missing key, leaves the marker
        // where the scene placed it. The z + 1 draws it in front of the dot.
        if (PlayerPrefs.GetString("controllerInput") == "tilt")
        {
            selectedBtn.transform.position = new Vector3(dot1.transform.position.x, dot1.transform.position.y, dot1.transform.position.z + 1);
        }
        else if (PlayerPrefs.GetString("controllerInput") == "button")
        {
            selectedBtn.transform.position = new Vector3(dot2.transform.position.x, dot2.transform.position.y, dot2.transform.position.z + 1);
        }

        // The page's textures were sized above through direct references, so hiding the page here
        // does not stop that.
        pausePage.SetActive(false);
        gamePause = false;
    }

    void Update()
    {

        // Acts on press, unlike the result screens, which act on release.
        if (Input.GetMouseButtonDown(0))
        {
            MousedClicked(Input.mousePosition);
        }
    }

    void MousedClicked(Vector3 pos)
    {
        // The enabled check stops a hidden menu button from reacting to clicks.
        if (menuBtn.GetScreenRect().Contains(pos) && menuBtn.enabled)
        {
            Application.LoadLevel("Menu");
        }
        // Pausing needs a started race, a hidden page and no pause already active. With timeScale
        // 0, Update still runs, so the resume, restart and home clicks below keep working.
        if (pauseBtn.GetScreenRect().Contains(pos) && !pausePage.activeInHierarchy && gamePause == false && PlayArea.mee.GameIsStarted)
        {
            gamePause = true;
            pausePage.SetActive(true);
            Time.timeScale = 0f;
        }
        // Resume, restart and home each act only while the page is visible and the pause flag is
        // set.
        if (resumeBtn.GetScreenRect().Contains(pos) && pausePage.activeInHierarchy && gamePause == true)
        {
            Time.timeScale = 1f;
            gamePause = false;
            pausePage.SetActive(false);
        }
        if (restartBtn.GetScreenRect().Contains(pos) && pausePage.activeInHierarchy && gamePause == true)
        {
            // Time.timeScale is global and carries over into the next scene, so it is reset before
            // loading.
            Time.timeScale = 1f;
            Loading.levelName = "Ingame";
            Application.LoadLevel("Loading");
        }
        if (homeBtn.GetScreenRect().Contains(pos) && pausePage.activeInHierarchy && gamePause == true)
        {
            // The race-started and pause flags are cleared so the menu flow does not start out
            // paused.
            PlayArea.mee.GameIsStarted = false;
            Menu.bgPlaying = false;
            gamePause = false;
            Time.timeScale = 1f;
            Loading.levelName = "Menu";
            Application.LoadLevel("Loading");
        }
    }

}
