/*
 * Runs the race HUD and the race counters, and exposes itself as the static mee for
 * PlayerCar-driven logic and the result screens. Each frame, while the race is started and not
 * paused, it picks a distance-tick rate by speed band, adds a per-frame score by speed band, and
 * shows the rounded speed. Distance is kept in tenths: meter holds 0 to 9 and rolls into
 * kiloMeter. DecreaseHealth shrinks the health bar and starts game over when it runs out.
 */
using UnityEngine;

public class HudText : MonoBehaviour
{
    public GUIText scoreGui, distanceGui;
    public GUIText speedGui;
    public GUIText coinsGui;
    public GUIText OverTextGui;
    public TextMesh overTakesTxt;
    public int score;
    public int coins;
    public int  meter,kiloMeter;
    public int scoreUpdateTime;
    public float maxSpeedKmps;
    public static float currentSpeed;
    public GameObject healthBar;
    public static HudText mee;
    public int overTakes;
    public Vector3 OTPrePos, OTLerpPos;

    /// <summary>
    /// These flags record the current speed band, so the repeating distance tick is restarted only
    /// when the band changes.
    /// </summary>
    bool disMin, disAvg, disMax;

    public string speedType;

    private float displaySpeed;
    private float metersUpdate;
    private float decimalNum;
    /// <summary>
    /// Score added per frame in the lowest speed band, cast to int (1).
    /// </summary>
    private float floatValue = 1;

    void Start()
    {
        score = 0;
        overTakes = 0;
        kiloMeter = 0;
        meter = 0;
        OTPrePos = overTakesTxt.transform.position;
        mee = this;
        currentSpeed = 10;
        maxSpeedKmps = 160;
        scoreUpdateTime = 1;
        Invoke("dumyFun", 1);
        scoreGui.fontSize = Screen.width / 40;
        distanceGui.fontSize = Screen.width / 40;
        speedGui.fontSize = Screen.width / 40;
        coinsGui.fontSize = Screen.width / 40;
        OverTextGui.fontSize = Screen.width / 40;
        
        scoreGui.text = score.ToString();
	}

    void dumyFun()
    {
    }

    /// <summary>
    /// Bands: 0 to 50 ticks every 18 s, above 50 to 100 every 3 s, and above 100 up to max + 10
    /// every 1.5 s. The first tick in each band comes 0.1 s after the switch. CancelInvoke stops
    /// every pending Invoke on this script. A speed outside all bands keeps the previous timer.
    /// </summary>
    void CheckDistanceSpeed()
    {
      if ((PlayerCar.mee.currentDisplaySpeed >= 0f) && (PlayerCar.mee.currentDisplaySpeed <= 50f) && disMin==false)
        {
            disMin = true;
            disAvg = false;
            disMax = false;
            CancelInvoke();
            InvokeRepeating("dMin", 0.1f, 18f);
        }
        if ((PlayerCar.mee.currentDisplaySpeed > 50f) && (PlayerCar.mee.currentDisplaySpeed <= 100f) && disAvg == false)
        {
            disMin = false;
            disAvg = true;
            disMax = false;
            CancelInvoke();
            InvokeRepeating("dAvg", 0.1f, 3f);
        }
        if ((PlayerCar.mee.currentDisplaySpeed > 100f) && (PlayerCar.mee.currentDisplaySpeed <= PlayerCar.mee.maxDisplaySpeed + 10) && disMax == false)
        {
            disMin = false;
            disAvg = false;
            disMax = true;
            CancelInvoke();
            InvokeRepeating("dMax", 0.1f, 1.5f);
        }
    }

    void dMin()
    {
        // The tenths roll over, so 2.9 becomes 3.0 on the next tick.
        meter++;
        if (meter > 9)
        {
            kiloMeter++;
            meter = 0;
        }
        distanceGui.text = kiloMeter.ToString() + "." + meter.ToString();
    }

    void dAvg()
    {
        meter++;
        if (meter > 9)
        {
            kiloMeter++;
            meter = 0;
        }
        distanceGui.text = kiloMeter.ToString() + "." + meter.ToString();
    }

    void dMax()
    {
        meter++;
        if (meter > 9)
        {
            kiloMeter++;
            meter = 0;
        }
        distanceGui.text = kiloMeter.ToString() + "." + meter.ToString();
    }

    /// <summary>
    /// Adds 1, 2 or 3 points per frame, for up to 50, above 50 and below 100, and 100 up to max.
    /// Exactly 100 scores 3 here, but it falls in the middle distance band above. Above max, the
    /// last value is reused.
    /// </summary>
    void scoreUpdateNew()
    {
        if ((PlayerCar.mee.currentDisplaySpeed >= 0f) && (PlayerCar.mee.currentDisplaySpeed <= 50f))
        {
            scoreUpdateTime = (int)floatValue;
        }
        if ((PlayerCar.mee.currentDisplaySpeed > 50f) && (PlayerCar.mee.currentDisplaySpeed < 100f))
        {
            scoreUpdateTime = 2;
        }
        if ((PlayerCar.mee.currentDisplaySpeed >= 100f) && (PlayerCar.mee.currentDisplaySpeed <= PlayerCar.mee.maxDisplaySpeed))
        {
            scoreUpdateTime = 3;
        }
        score = score + scoreUpdateTime;
        scoreGui.text = score.ToString();
    }

    public void OTAnim()
    {
        // Drops the text 1.5 units after 0.1 s, then moves it back to its saved y after a 2 s
        // delay.
        iTween.MoveTo(overTakesTxt.gameObject, iTween.Hash("y", OTPrePos.y - 1.5f, "time", 1.0F, "delay", 0.1, "easetype", "linear"));
        iTween.MoveTo(overTakesTxt.gameObject, iTween.Hash("y", OTPrePos.y, "time", 1.0F, "delay", 2, "easetype", "linear"));
    }
    void OTBackAnim()
    {
        iTween.MoveTo(overTakesTxt.gameObject, iTween.Hash("y",OTPrePos.y, "time", 1.0F, "delay", 0.1, "easetype", "linear"));
    }

    void Update()
    {
        if ((GamePause.gamePause == false) && (PlayArea.mee.GameIsStarted))
        {
            DecimalCount();
            CheckDistanceSpeed();
            scoreUpdateNew();
            if (PlayerCar.mee.currentDisplaySpeed <= PlayerCar.mee.maxDisplaySpeed)
            {
                // The speed is rounded, so 87.6 shows "88 km". Speeds above the maximum leave the
                // old text.
                speedGui.text = "" + Mathf.Round(PlayerCar.mee.currentDisplaySpeed) + " km";
            }
        }
    }

    void GoDelay()
    {
        Application.LoadLevel("Gameover");
    }

    /// <summary>
    /// Only the x scale shrinks, and only while it is above 0.1. Below 0.4 the bar turns red.
    /// Example: 0.15 minus 0.1 gives 0.05, which hides the bar and calls
    /// GameManager.mee.GameOverClass.
    /// </summary>
    public void DecreaseHealth(float decValue)
    {
        if (healthBar.transform.localScale.x > 0.1f)
        {
            healthBar.transform.localScale = new Vector3(healthBar.transform.localScale.x - decValue, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
        }
        if (healthBar.transform.localScale.x < 0.4f)
        {
            healthBar.gameObject.GetComponentInChildren<Renderer>().material.color = Color.red;
        }
        if (healthBar.transform.localScale.x < 0.1f)
        {
            healthBar.SetActive(false);
            GameManager.mee.GameOverClass();
        }
    }

   
    void DecimalCount()
    {
        // Counts 0 to 9 once per frame, and resets when the speed is exactly 10 or exactly the
        // maximum.
        decimalNum = decimalNum + 1;
        if (decimalNum >= 10)
        {
            decimalNum=0;
        }
        if (PlayerCar.mee.currentDisplaySpeed == 10 || PlayerCar.mee.currentDisplaySpeed==PlayerCar.mee.maxDisplaySpeed)
        {
            decimalNum=0;
        }
    }
}
