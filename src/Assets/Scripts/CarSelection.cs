/*
 * Runs the car-selection screen: the car at index indx in allCars is shown, and next/previous
 * clicks cycle it with wraparound while its rate and strength displays follow. Ownership and money
 * are kept in the PlayerPrefs keys "car1" to "car10" and "money". BuyCar spends money and sets a
 * flag, then CheckCarUnlock reads the flag for the shown car and records the 1-based currentCar.
 * The Continue button's alpha also serves as the unlocked state: ContinueBtnFi sets 0.5,
 * ContinueBtnFO sets 0.15, and a click leaves the scene only at exactly 0.5. Clicks are polled in
 * Update and tested against each button's screen rectangle.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{

    public GUITexture plusBar;
    public GUITexture plusAdd;
    /// <summary>
    /// Pos is the on-screen target each button tweens to at Start, and PrePos is where the scene
    /// placed it, used to slide it back out before a scene change.
    /// </summary>
    Vector3 backBtnPos, backBtnPrePos;
    Vector3 storeBtnPos, storeBtnPrePos;
    Vector3 continueBtnPos, ContinueBtnPrePos;


    public static int SelectionCar;
    public GameObject carsParent;
    /// <summary>
    /// allCars, carRates, carRatesTexture and carStrengths are indexed in parallel by indx, so each
    /// needs at least allCars.Length entries or the show/hide loops go out of range.
    /// </summary>
    public GameObject[] allCars;
    /// <summary>
    /// Public, but Start replaces it with every GUITexture under this object, and
    /// resolutionIndependent then rescales that set.
    /// </summary>
    public GUITexture[] allTextures;
    public GUIText[] carRates;
    public GUITexture[] carRatesTexture;
    public GUITexture[] carStrengths;
    public TextMesh moneyTxt;
    public TextMesh coinsTxt;

    public GUITexture backBtn;
    public GUITexture storeBtn;
    public GUITexture ContinueBtn;
    public GUITexture nextBtn;
    public GUITexture prevBtn;
    public GUITexture buyBtn;
    public GUITexture lifeBar;
    public GUITexture rateStrip;
    public GUITexture plusBtn;
    /// <summary>
    /// Intermediate results of buttoncalculations: each step reads the previous one's field, and
    /// resolutionIndependent reads the last two for the texture it is sizing.
    /// </summary>
    float aspectRatio;
    float scaledWidth;
    float widthDivisor;
    float heightDivisor;
    public GUIText moneyGui;

    /// <summary>
    /// 1-based number of the last owned car shown (1 to 10), read by CurrentCarSlection in another
    /// scene; showing a locked car leaves it unchanged.
    /// </summary>
    public static int currentCar;

    /// <summary>
    /// 0-based position in allCars of the car on screen.
    /// </summary>
    int indx = 0;
    void Start()
    {
        plusBar.pixelInset = new Rect(0, 0, Screen.width / 6f, Screen.height / 12);
        plusAdd.pixelInset = new Rect(0, 0, Screen.width / 30f, Screen.height / 23);

        Menu.currentPage = "carSelection";
        backBtnPos = new Vector3(0.180f, 0.065f, 2);
        storeBtnPos = new Vector3(0.495f, 0.065f, 2);
        continueBtnPos = new Vector3(0.810f, 0.065f, 2);

        // Captured before ButtonTween starts moving the buttons, so ButtonTweenBack can return
        // them to their scene placement.
        backBtnPrePos = backBtn.transform.position;
        storeBtnPrePos = storeBtn.transform.position;
        ContinueBtnPrePos = ContinueBtn.transform.position;
        // Must run before resolutionIndependent, which iterates this array; insets assigned later
        // in Start (rate textures, lifeBar, strengths) replace the scaled one for any of them that
        // is also found here.
        allTextures = transform.GetComponentsInChildren<GUITexture>();
        resolutionIndependent();
        ButtonTween();

        // Hide every car and its displays, then show only the car at indx (0 on entry), so exactly
        // one is visible.
        for (int a = 0; a < allCars.Length; a++)
        {
            allCars[a].SetActive(false);
            carRates[a].enabled = false;
            carRatesTexture[a].enabled = false;
            carStrengths[a].enabled = false;
        }
        allCars[indx].SetActive(true);
        carRates[indx].enabled = true;
       carRatesTexture[indx].enabled = true;
       

        for (int a = 0; a < carRates.Length; a++)
        {
            // Integer division: a 1280-pixel-wide screen gives font size 28.
            carRates[a].fontSize = Screen.width / 45;
            carRatesTexture[a].pixelInset = new Rect(0, 0, Screen.width / 6.5f, Screen.height / 8f);
        }
        buyBtn.enabled = false;
        rateStrip.enabled = false;
        // At indx 0, BuyCar marks car1 owned and runs ContinueBtnFi, and its closing
        // CheckCarUnlock sets currentCar to 1, so the first car can be continued with on entry.
        BuyCar();
        ContinueBtnFi();
        moneyGui.fontSize = Screen.width / 42;
        moneyGui.text = PlayerPrefs.GetInt("money").ToString();
        // Runs after BuyCar, so the car2 through car10 flags are 0 on every entry into this scene
        // while car1 stays 1.
        ResetPlayerPrefsValues();

        // Square, with both sides taken from Screen.width.
        lifeBar.pixelInset = new Rect(0, 0, Screen.width / 6.5f, Screen.width / 6.5f);
        for (int a = 0; a < carStrengths.Length; a++)
        {
            carStrengths[a].pixelInset = new Rect(0, 0, Screen.width / 6.5f, Screen.width / 6.5f);
        }
        carStrengths[indx].enabled = true;
    }
    void ResetPlayerPrefsValues()
    {
        PlayerPrefs.SetInt("car2", 0);
        PlayerPrefs.SetInt("car3", 0);
        PlayerPrefs.SetInt("car4", 0);
        PlayerPrefs.SetInt("car5", 0);
        PlayerPrefs.SetInt("car6", 0);
        PlayerPrefs.SetInt("car7", 0);
        PlayerPrefs.SetInt("car8", 0);
        PlayerPrefs.SetInt("car9", 0);
        PlayerPrefs.SetInt("car10", 0);
    }

    void Update()
    {

        // GetMouseButtonUp is true only on the frame the left button is released; mousePosition is
        // in screen pixels, the same space as GetScreenRect.
        if (Input.GetMouseButtonUp(0))
        {
            MouseClicked(Input.mousePosition);
        }
    }
    void ButtonTween()
    {

        // Only y is tweened; staggered delays of 0, 0.1 and 0.1 s slide the row into place over
        // 0.8 s.
        iTween.MoveTo(backBtn.gameObject, iTween.Hash("y", backBtnPos.y, "time", 0.8f, "delay", 0, "easetype", "easeOutExpo"));
        iTween.MoveTo(storeBtn.gameObject, iTween.Hash("y", storeBtnPos.y, "time", 0.8f, "delay", 0.1, "easetype", "easeOutExpo"));
        iTween.MoveTo(ContinueBtn.gameObject, iTween.Hash("y", continueBtnPos.y, "time", 0.8f, "delay", 0.1, "easetype", "easeOutExpo"));
    }
    void ButtonTweenBack()
    {

        // Faster reverse (0.4 s, delays up to 0.2 s), which finishes by 0.6 s, before the 1 s
        // Invoke in MouseClicked loads a new scene.
        iTween.MoveTo(backBtn.gameObject, iTween.Hash("y", backBtnPrePos.y, "time", 0.4f, "delay", 0, "easetype", "easeOutExpo"));
        iTween.MoveTo(storeBtn.gameObject, iTween.Hash("y", storeBtnPrePos.y, "time", 0.4f, "delay", 0.1, "easetype", "easeOutExpo"));
        iTween.MoveTo(ContinueBtn.gameObject, iTween.Hash("y", ContinueBtnPrePos.y, "time", 0.4f, "delay", 0.2, "easetype", "easeOutExpo"));

    }
    /// <summary>
    /// Reads the ownership flag for the shown car. If the car is owned, it sets currentCar to indx
    /// + 1 and calls ContinueBtnFi; if it is locked, it calls ContinueBtnFO and keeps the previous
    /// currentCar. Example: indx 2 with car3 == 1 gives currentCar 3. It runs after every car
    /// change and purchase, so its Fi/FO call decides the final button state.
    /// </summary>
    void CheckCarUnlock()
    {
        switch (indx)
        {
            case 0:

                if (PlayerPrefs.GetInt("car1") == 1)
                {
                    currentCar = 1;
                    print("current car " + currentCar);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 1:

                if (PlayerPrefs.GetInt("car2") == 1)
                {
                    currentCar = 2;
                    print("current car " + currentCar);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 2:

                if (PlayerPrefs.GetInt("car3") == 1)
                {
                    currentCar = 3;
                    print("current car " + currentCar);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 3:

                if (PlayerPrefs.GetInt("car4") == 1)
                {
                    currentCar = 4;
                    print("current car " + currentCar);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 4:

                if (PlayerPrefs.GetInt("car5") == 1)
                {
                    currentCar = 5;
                    buyBtn.enabled = false;
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 5:

                if (PlayerPrefs.GetInt("car6") == 1)
                {
                    currentCar = 6;
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 6:

                if (PlayerPrefs.GetInt("car7") == 1)
                {
                    ContinueBtnFi();
                    currentCar = 7;
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 7:

                if (PlayerPrefs.GetInt("car8") == 1)
                {
                    ContinueBtnFi();
                    currentCar = 8;
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 8:

                if (PlayerPrefs.GetInt("car9") == 1)
                {
                    ContinueBtnFi();
                    currentCar = 9;
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 9:

                if (PlayerPrefs.GetInt("car10") == 1)
                {
                    ContinueBtnFi();
                    currentCar = 10;
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
        }
    }
    /// <summary>
    /// Locked look: shows the buy button, the rate texture and the rate strip, and dims Continue to
    /// alpha 0.15, which MouseClicked treats as not selectable.
    /// </summary>
    void ContinueBtnFO()
    {
        buyBtn.enabled = true;
       carRatesTexture[indx].enabled = true;
       rateStrip.enabled = true;
         Color a = ContinueBtn.color;
       a.a = 0.15f;
       ContinueBtn.color = a;
    }
    /// <summary>
    /// Owned look: hides the buy button, rate texture and strip, and sets Continue to alpha 0.5,
    /// the exact value MouseClicked compares against.
    /// </summary>
    void ContinueBtnFi()
    {
        buyBtn.enabled = false;
        carRatesTexture[indx].enabled = false;
        rateStrip.enabled = false;
               Color a = ContinueBtn.color;
       a.a = 0.50f;
       ContinueBtn.color = a;
    }
    /// <summary>
    /// Buys the shown car at a fixed price: car2 25000, car3 50000, car4 100000, then 50000 more
    /// per car up to car10 at 400000. Money is deducted only when it covers the price and the car
    /// is not yet owned; example: 30000 at indx 1 leaves 5000 and sets car2 to 1. A failed check
    /// calls ContinueBtnFO, but the closing CheckCarUnlock re-reads ownership, so an already owned
    /// car still ends with the owned look.
    /// </summary>
    void BuyCar()
    {
        // car1 is marked owned on every call, so the first car never costs money.
        PlayerPrefs.SetInt("car1", 1);
        switch (indx)
        {
            case 0:
                if (PlayerPrefs.GetInt("car1") == 1)
                {
                    print("this is default car");
                    PlayerPrefs.SetInt("car1", 1);
                    ContinueBtnFi();
                }
                break;
            case 1:
                print("this car cost 25000");

                if (PlayerPrefs.GetInt("money") >= 25000 && PlayerPrefs.GetInt("car2") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 25000);
                    PlayerPrefs.SetInt("car2", 1);
                    ContinueBtnFi();
                }
                else
                {
                    print("nomoney");
                    print("nomeny " + PlayerPrefs.GetInt("car2"));
                    ContinueBtnFO();
                }

                break;
            case 2:

                if (PlayerPrefs.GetInt("money") >= 50000 && PlayerPrefs.GetInt("car3") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 50000);
                    PlayerPrefs.SetInt("car3", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }

                break;
            case 3:

                if (PlayerPrefs.GetInt("money") >= 100000 && PlayerPrefs.GetInt("car4") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 100000);
                    PlayerPrefs.SetInt("car4", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }

                break;
            case 4:

                if (PlayerPrefs.GetInt("money") >= 150000 && PlayerPrefs.GetInt("car5") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 150000);
                    PlayerPrefs.SetInt("car5", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }

                break;
            case 5:
                if (PlayerPrefs.GetInt("money") >= 200000 && PlayerPrefs.GetInt("car6") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 200000);
                    PlayerPrefs.SetInt("car6", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
            case 6:

                if (PlayerPrefs.GetInt("money") >= 250000 && PlayerPrefs.GetInt("car7") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 250000);
                    PlayerPrefs.SetInt("car7", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }

                break;
            case 7:

                if (PlayerPrefs.GetInt("money") >= 300000 && PlayerPrefs.GetInt("car8") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 300000);
                    PlayerPrefs.SetInt("car8", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }

                break;
            case 8:

                if (PlayerPrefs.GetInt("money") >= 350000 && PlayerPrefs.GetInt("car9") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 350000);
                    PlayerPrefs.SetInt("car9", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }

                break;
            case 9:
                if (PlayerPrefs.GetInt("money") >= 400000 && PlayerPrefs.GetInt("car10") != 1)
                {
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - 400000);
                    PlayerPrefs.SetInt("car10", 1);
                    ContinueBtnFi();
                }
                else
                {
                    ContinueBtnFO();
                }
                break;
        }

        // Refresh the shown balance whether or not anything was bought.
        moneyGui.text = PlayerPrefs.GetInt("money").ToString();
        CheckCarUnlock();
    }
    /// <summary>
    /// Advances indx with wraparound: with 10 cars, 9 becomes 0. It resets carsParent to height
    /// 12.75 with zero rotation and swaps which car and displays are visible. It ends with
    /// CheckCarUnlock, which overrides the buy button and rate strip state set just above.
    /// </summary>
    void ChangeNextCar()
    {
        indx++;
        print("current indes " + indx);
        if (indx >= allCars.Length)
        {
            indx = 0;
        }
        if (indx == 0)
        {
            buyBtn.enabled = false;
            rateStrip.enabled = false;
        }
        else
        {
            buyBtn.enabled = true;
            rateStrip.enabled = true;
        }
        carsParent.transform.position = new Vector3(carsParent.transform.position.x, 12.75f, carsParent.transform.position.z);
		carsParent.transform.eulerAngles = Vector3.zero;
        for (int a = 0; a < allCars.Length; a++)
        {
            allCars[a].SetActive(false);
            carRates[a].enabled = false;
            carRatesTexture[a].enabled = false;
            carStrengths[a].enabled = false;
        }
        allCars[indx].SetActive(true);
        carRates[indx].enabled = true;
        carRatesTexture[indx].enabled = true;
        carStrengths[indx].enabled = true;
        CheckCarUnlock();
    }
    /// <summary>
    /// Mirror of ChangeNextCar stepping back: at 0, indx is first set to allCars.Length and then
    /// decremented, so 0 becomes the last car (9 for 10 cars).
    /// </summary>
    void ChangePreCar()
    {
        print("current indes " + indx);
        if (indx <= 0)
        {
            indx = allCars.Length;
        }
        indx--;
        if (indx == 0)
        {
            buyBtn.enabled = false;
            rateStrip.enabled = false;
        }
        else
        {
            buyBtn.enabled = true;
            rateStrip.enabled = true;
        }
        carsParent.transform.position = new Vector3(carsParent.transform.position.x, 12.75f, carsParent.transform.position.z);
		carsParent.transform.eulerAngles = Vector3.zero;
        for (int a = 0; a < allCars.Length; a++)
        {
            allCars[a].SetActive(false);
            carRates[a].enabled = false;
            carRatesTexture[a].enabled = false;
            carStrengths[a].enabled = false;
        }
        allCars[indx].SetActive(true);
        carRates[indx].enabled = true;
        carRatesTexture[indx].enabled = true;
        carStrengths[indx].enabled = true;
        CheckCarUnlock();
    }
    /// <summary>
    /// Reached through Invoke with a 1 s delay, so the button tween and fade play first;
    /// LoadNextScene is used the same way.
    /// </summary>
    void LoadPreScene()
    {
        Application.LoadLevel("Menu");
    }
    void LoadNextScene()
    {
        Application.LoadLevel("ModeSlection");
    }
    void StorePG()
    {
        Application.LoadLevel("Store");
    }
    /// <summary>
    /// Each button is tested with its own if rather than else-if, so a point inside overlapping
    /// rectangles triggers every matching action.
    /// </summary>
    void MouseClicked(Vector3 pos)
    {
        if (backBtn.GetScreenRect().Contains(pos))
        {
            ButtonTweenBack();
            BgFade.mee.FadeOut();
            Invoke("LoadPreScene", 1);
        }
        if (storeBtn.GetScreenRect().Contains(pos))
        {
            if (OBMENOAdsManager.Instance)
            {
                OBMENOAdsManager.Instance.ShowMoreGames();
            }
        }
        if (ContinueBtn.GetScreenRect().Contains(pos))
        {
            // An exact float compare works here because this class assigns this alpha only as
            // 0.50f or 0.15f.
            if (ContinueBtn.color.a == 0.5f)
            {
                ButtonTweenBack();
                BgFade.mee.FadeOut();
                Invoke("LoadNextScene", 1);
            }
        }
        if (nextBtn.GetScreenRect().Contains(pos))
        {
            ChangeNextCar();
        }
        if (prevBtn.GetScreenRect().Contains(pos))
        {
            ChangePreCar();
        }
        if (buyBtn.GetScreenRect().Contains(pos))
        {
            BuyCar();
        }
    }
    /// <summary>
    /// Rescales every child GUITexture to the screen. Textures tagged "bg" fill the whole screen;
    /// the rest keep the proportions of their authored inset against a 1280-wide reference and are
    /// centred on their transform by the negative half-size offset.
    /// </summary>
    void resolutionIndependent()
    {
        foreach (GUITexture obj in allTextures)
        {
            if (obj.gameObject.tag != "bg")
            {
                // Example: a 200x100 inset gives aspectRatio 2, scaledWidth 125, widthDivisor 6.4
                // and heightDivisor 12.8, so it stays 200x100 on a 1280-wide screen and becomes
                // 300x150 on a 1920-wide one. minscreen cancels out, leaving width = Screen.width
                // * 200 / 1280.
                buttoncalculations(obj.pixelInset.width, obj.pixelInset.height, 1280, 800);
                // Height also comes from Screen.width, which keeps the texture's aspect ratio
                // whatever the screen height.
                obj.pixelInset = new Rect(-(Screen.width / widthDivisor) / 2, -(Screen.width / heightDivisor) / 2, (Screen.width / widthDivisor), Screen.width / heightDivisor);
            }
            else
            {
                obj.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
            }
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
    /// The steps pass results through fields and must run in this order: calcWidthDivisor needs
    /// scaledWidth, and calcHeightDivisor needs both aspectRatio and widthDivisor.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        calcAspectRatio(buttonwidth, buttonheight);
        calcScaledWidth(buttonwidth, pageres, minscreen);
        calcWidthDivisor(minscreen, scaledWidth);
        calcHeightDivisor();

    }
}
