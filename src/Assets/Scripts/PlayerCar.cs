/*
 * Drives the player's car from on-screen touch buttons or device tilt, shifting it sideways within
 * fixed x bounds. Forward speed is set through the speed of the Animator on the PlayArea object,
 * which is mirrored into PlayArea.globalSpeed. A separate display speed, capped per selected car,
 * rises and falls alongside it and sets AIChash.accelSpeed. Update does all this only once
 * PlayArea.mee reports the game started. The control mode and camera view are kept in PlayerPrefs
 * (controllerInput, currentCam). Braking backs the camera off and turns on the lights, and the car
 * body rolls with the steering values.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {

	public float speed = 2.0f;
	public bool isAccelarating;
	public bool isBrake;
	public GUITexture rightGui,leftGui;
	public GUITexture mobileTilt,buttons;
	public GUITexture accelerationBtn;
	public GUITexture brake,camView;
	public GameObject carLights;
	/// <summary>
	/// Instance set in Start; CheckForInputType reads brake through it, so it must be assigned
	/// before that call.
	/// </summary>
	public static PlayerCar mee;
	public float maxDisplaySpeed;
	public float currentDisplaySpeed;
	/// <summary>
	/// Camera points per view: the Pre values are rest positions taken from camPos1-3, and the Back
	/// values are the same points lowered and moved along z, used while slowing or braking.
	/// </summary>
	Vector3 camPrePos;
	Vector3 camBackPos;

	Vector3 camPrePos2;
	Vector3 camBackPos2;

	Vector3 camPrePos3;
	Vector3 camBackPos3;

	GameObject cam;
	public bool canOvertake;

	public GameObject camPos1,camPos2,camPos3;
	public AudioClip skidSound;

	public GUITexture otTexture;

	/// <summary>
	/// Reference layout size that GuiTextureSizer scales texture sizes against.
	/// </summary>
	private float buildTexPageWidth =  800.0f;
	private float buildTexPageHeight = 1280.0f;

	float inputxVal;
	/// <summary>
	/// rightVal and leftval are steering inputs in 0..1 that drive movement; rightRVal and leftRVal
	/// rise with them but decay more slowly and only drive the body roll.
	/// </summary>
	float rightVal;
	float leftval;
	public GameObject car_body;
	bool rightPress;
	bool leftPress;
	/// <summary>
	/// Index of the touch that last pressed each steering button, so that only that touch leaving
	/// the button releases the press.
	/// </summary>
	int currentPosR;
	int currentPosL;
	float rightRVal;
	float leftRVal;

	void Start(){
		
		leftGui.enabled = false;
		rightGui.enabled = false;
		// Puts the brake button at the left position used in tilt mode; CheckForInputType may move
		// it below.
		brake.transform.position = new Vector3(0.1f, brake.transform.position.y, brake.transform.position.z);


		cam = GameObject.FindGameObjectWithTag("MainCamera");
		camPrePos = camPos1.transform.position;
		// The view 1 back point is 1 lower and 2 further along z; views 2 and 3 move half as far.
		camBackPos = new Vector3(camPos1.transform.position.x,camPos1.transform.position.y - 1f,camPos1.transform.position.z + 2f);

		camPrePos2 = camPos2.transform.position;
		camBackPos2 = new Vector3(camPos2.transform.position.x,camPos2.transform.position.y - .5f,camPos2.transform.position.z + 1f);

		camPrePos3 = camPos3.transform.position;
		camBackPos3 = new Vector3(camPos3.transform.position.x,camPos3.transform.position.y - .5f,camPos3.transform.position.z + 1f);

		// Needs cam to be found above. The camera starts backed off; on a first run currentCam is
		// not yet stored, GetInt yields 0, no view matches and nothing moves.
		BrakeCam();

		// 10 is the floor display speed that DeAccelerate and Brake keep to.
		currentDisplaySpeed = 10f;

		MaxCarSpeed();


		mee = this;

		Input.multiTouchEnabled = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		isAccelarating = true;
		// Sizes are screen fractions using integer division, e.g. a 1080x1920 screen gives 108x320
		// pixels for each steering button.
		rightGui.pixelInset= new Rect ( 0, 0,  Screen.width / 10  , Screen.height / 6 );

		leftGui.pixelInset= new Rect ( 0, 0,  Screen.width / 10  , Screen.height / 6 );

		mobileTilt.pixelInset= new Rect ( 0, 0,  Screen.width / 8  , Screen.height / 6 );
		buttons.pixelInset= new Rect ( 0, 0,  Screen.width / 8  , Screen.height / 6 );

		accelerationBtn.pixelInset= new Rect ( 0, 0, Screen.width / 10  , Screen.height / 5);

		brake.pixelInset= new Rect ( 0, 0,  Screen.width / 11  , Screen.height / 9);

		camView.pixelInset= new Rect ( 0, 0,  Screen.width / 14  , Screen.height / 11);
		
		canOvertake = true;

		otTexture.pixelInset = new Rect(0,0,(Screen.width/3f),(Screen.height/9f));

		CheckForInputType();

		if(!PlayerPrefs.HasKey("currentCam"))
			PlayerPrefs.SetInt("currentCam",3);
		
	}	
	
	/// <summary>
	/// Shows or hides the steering buttons for the stored mode and places the brake button at x 0.1
	/// for tilt or 0.67 for buttons. Any other stored value leaves the layout as it is.
	/// </summary>
	void CheckForInputType(){

		if (PlayerPrefs.GetString ("controllerInput") == "tilt") {

			leftGui.enabled = false;
			rightGui.enabled = false;
			brake.transform.position = new Vector3(0.1f, brake.transform.position.y, brake.transform.position.z);

		} else if (PlayerPrefs.GetString ("controllerInput") == "button") {
			leftGui.enabled = true;
			rightGui.enabled = true;
			mee.brake.transform.position = new Vector3(0.67f, brake.transform.position.y, brake.transform.position.z);
		}

	}
	
	/// <summary>
	/// Maps CarSelection.currentCar 1-10 to a top display speed; any other value gets 160.
	/// </summary>
	void MaxCarSpeed(){

		if(CarSelection.currentCar == 1)
			maxDisplaySpeed = 160f;
		else if(CarSelection.currentCar == 2)
			maxDisplaySpeed = 175f;
		else if(CarSelection.currentCar == 3)
			maxDisplaySpeed = 190f;
		else if(CarSelection.currentCar == 4)
			maxDisplaySpeed = 210f;
		else if(CarSelection.currentCar == 5)
			maxDisplaySpeed = 225f;
		else if(CarSelection.currentCar == 6)
			maxDisplaySpeed = 240f;
		else if(CarSelection.currentCar == 7)
			maxDisplaySpeed = 260f;
		else if(CarSelection.currentCar == 8)
			maxDisplaySpeed = 280f;
		else if(CarSelection.currentCar == 9)
			maxDisplaySpeed = 300f;
		else if(CarSelection.currentCar == 10)
			maxDisplaySpeed = 350f;
		else 
			maxDisplaySpeed = 160f;

	}
	
	/// <summary>
	/// The ranges share their end values and are checked in order, so the last match wins. At
	/// exactly 50, 20 is set and then overwritten by 5; at exactly 130 the result is -2.
	/// </summary>
	void CheckAIChashSpeed(){

		if (currentDisplaySpeed <= 11) {
			
			AIChash.accelSpeed = 30;
			
		}

		if (currentDisplaySpeed >= 11 && currentDisplaySpeed <= 50) {
			
			AIChash.accelSpeed = 20;
			
		}
		
		if (currentDisplaySpeed >= 50 && currentDisplaySpeed <= 130) {
			
			AIChash.accelSpeed = 5;
			
		}

		if (currentDisplaySpeed >= 130) {
			
			AIChash.accelSpeed = -2;
			
		}

	}
	
	// Update is called once per frame
	void Update () {

		// HandleMe uses the steering values left by the previous frame's ButtonControl.
		if(PlayArea.mee.GameIsStarted){

			
			HandleMe();
			ButtonControl();
			CheckAIChashSpeed();

		}

	}

	/// <summary>
	/// Keyboard version of the touch controls. Lerp(0, 1, t) clamps t to 0..1, so each held frame
	/// adds 0.07 until the value reaches 1, about 15 frames from 0.
	/// </summary>
	void KeyBoardControls(){
		if (Input.GetKey (KeyCode.LeftArrow)) {
			leftval = Mathf.Lerp (0, 1, leftval + 0.07f);
			leftRVal = leftval;
			leftPress = true;

		} else {
			leftPress = false;
		}

		if (Input.GetKey (KeyCode.RightArrow)) {
			rightVal = Mathf.Lerp (0, 1, rightVal + 0.07f);
			rightRVal = rightVal;
			rightPress = true;

		} else {
			rightPress = false;
		}

		if (Input.GetKey (KeyCode.UpArrow)) {
			isAccelarating = true;
			Accelerate();
		} else {
			isAccelarating = false;
			DeAccelerate();
		}

		if (Input.GetKey (KeyCode.Space)) {
			Brake();
			BrakeEffectDown();
		
		}
	}

	/// <summary>
	/// Cycles the stored view 1 → 2 → 3 → 1: a stored 3 or more is reset to 0 before the increment.
	/// The camera jumps straight to the chosen anchor's position and angles.
	/// </summary>
	void ChangeCamView(){
		if (PlayerPrefs.GetInt ("currentCam") >= 3) {
			PlayerPrefs.SetInt ("currentCam", 0);
		}

		PlayerPrefs.SetInt ("currentCam", PlayerPrefs.GetInt ("currentCam") + 1);

		switch (PlayerPrefs.GetInt ("currentCam")) {
		case 1:
			print ("cam 1");
			PlayerPrefs.SetInt ("currentCam", 1);
			GameObject.FindGameObjectWithTag("MainCamera").transform.position = camPos1.transform.position;
			GameObject.FindGameObjectWithTag("MainCamera").transform.eulerAngles = camPos1.transform.eulerAngles;
			break;
		case 2:
			print ("cam 2");
			PlayerPrefs.SetInt ("currentCam", 2);
			GameObject.FindGameObjectWithTag("MainCamera").transform.position = camPos2.transform.position;
			GameObject.FindGameObjectWithTag("MainCamera").transform.eulerAngles = camPos2.transform.eulerAngles;
			break;
		case 3:
			print ("came 3");
			PlayerPrefs.SetInt ("currentCam", 3);
			GameObject.FindGameObjectWithTag("MainCamera").transform.position = camPos3.transform.position;
			GameObject.FindGameObjectWithTag("MainCamera").transform.eulerAngles = camPos3.transform.eulerAngles;
			break;
		}
	}

	void ButtonControl() 
	{

		//TOUCH CONTROLS
		
		for (int i = 0; i < Input.touchCount; i++) {
			
			Touch touch = Input.GetTouch (i);


			if (rightGui.GetScreenRect ().Contains (touch.position) && touch.phase != TouchPhase.Ended) {
				rightVal = Mathf.Lerp (0, 1, rightVal + 0.07f);
				rightRVal = rightVal;
				rightPress = true;
				currentPosR=i;
			} else {
				// A finger elsewhere must not release the button, so only the touch index that
				// pressed it can clear the press.
				if(currentPosR==i)
					rightPress = false;
			}
			
			if (leftGui.GetScreenRect ().Contains (touch.position) && touch.phase == TouchPhase.Ended) {
				
				// Press feedback: a button shrinks to 0.001 scale when touched and returns to 0.01
				// on release.
				iTween.ScaleTo (leftGui.gameObject, iTween.Hash ("x", .01f, "y", .01f, "time", 0f, "delay", 0, "easetype", "spring"));
				
			} 
			if (leftGui.GetScreenRect ().Contains (touch.position) && touch.phase == TouchPhase.Began) {
				
				iTween.ScaleTo (leftGui.gameObject, iTween.Hash ("x", .001f, "y", .001f, "time", 0f, "delay", 0, "easetype", "spring"));
				
			} 
			
			if (rightGui.GetScreenRect ().Contains (touch.position) && touch.phase == TouchPhase.Ended) {
				iTween.ScaleTo (rightGui.gameObject, iTween.Hash ("x", .01f, "y", .01f, "time", 0f, "delay", 0, "easetype", "spring"));
			} 
			
			if (rightGui.GetScreenRect ().Contains (touch.position) && touch.phase == TouchPhase.Began) {
				iTween.ScaleTo (rightGui.gameObject, iTween.Hash ("x", .001f, "y", .001f, "time", 0f, "delay", 0, "easetype", "spring"));
				
			} 
			
			
			if (leftGui.GetScreenRect ().Contains (touch.position) && touch.phase != TouchPhase.Ended) {
				leftval = Mathf.Lerp (0, 1, leftval + 0.07f);
				leftRVal = leftval;
				leftPress = true;
				currentPosL=i;
			} else {
				if(currentPosL==i)
					leftPress = false;
				
			}
			
		} //touch controls


		//mouse/controller controllers
		for (int i = 0; i < Input.touchCount; i++) {
			
			Touch onTouchClick = Input.GetTouch (i);
			
			//accelerate button+
			if (accelerationBtn.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase == TouchPhase.Ended) {
				// A touch ending on the accelerate button stops acceleration; in every other phase
				// the check below accelerates each frame the finger stays on the button.
				isAccelarating = false;
				DeAccelerate();

				iTween.ScaleTo (accelerationBtn.gameObject, iTween.Hash ("x", .02f, "y", .02f, "time", 0f, "delay", 0, "easetype", "spring"));
			} 
			
			if (accelerationBtn.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase == TouchPhase.Began) {
				
				iTween.ScaleTo (accelerationBtn.gameObject, iTween.Hash ("x", .001f, "y", .001f, "time", 0f, "delay", 0, "easetype", "spring"));
				
			} 


			
			if (accelerationBtn.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase != TouchPhase.Ended) {
				isAccelarating = true;
				Accelerate();

				
			}
			
			// Toggling only on Began keeps a held finger from flipping the mode every frame.
			if (mobileTilt.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase == TouchPhase.Began) {

				print (PlayerPrefs.GetString ("controllerInput"));

				if (PlayerPrefs.GetString ("controllerInput") == "tilt") {
					
					PlayerPrefs.SetString ("controllerInput", "button");
					
				} else if (PlayerPrefs.GetString ("controllerInput") == "button") {
					
					PlayerPrefs.SetString ("controllerInput", "tilt");
					
				}
				CheckForInputType();
				
			}

			if (camView.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase == TouchPhase.Began) {
				ChangeCamView();
			}
			
			
			if (brake.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase != TouchPhase.Ended) {
				Brake();
			} 
			
			
			// BrakeEffectDown turns the lights on while the brake is held, and they go off when
			// that touch ends.
			if (brake.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase == TouchPhase.Ended) {
				carLights.SetActive(false);


				iTween.ScaleTo (brake.gameObject, iTween.Hash ("x", .02f, "y", .02f, "time", 0f, "delay", 0, "easetype", "linear"));
			} 
			
			if (brake.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase == TouchPhase.Began) {
				
				// The skid sound plays once per press, at the main camera's position.
				AudioSource.PlayClipAtPoint(skidSound,GameObject.FindWithTag("MainCamera").transform.position);
				iTween.ScaleTo (brake.gameObject, iTween.Hash ("x", .001f, "y", .001f, "time", 0f, "delay", 0, "easetype", "linear"));
				
			} 
			
			
			
			if (brake.GetScreenRect ().Contains (onTouchClick.position) && onTouchClick.phase != TouchPhase.Ended) {
				BrakeEffectDown();
			} 
			
			
		} //touch controllers
		
		
		//check is buttons pressed
		if (!leftPress) {
			leftval = Mathf.Lerp (0, 1, leftval - 0.1f);
			leftRVal = Mathf.Lerp (0, 1, leftRVal - 0.07f);
		}
		
		if (!rightPress) {
			rightVal = Mathf.Lerp (0, 1, rightVal - 0.1f);
			rightRVal = Mathf.Lerp (0, 1, rightRVal - 0.07f);
		}
		
		// Speed keeps decaying every frame the flag stays off, e.g. after a brake or a border
		// trigger, until accelerate is touched again.
		if (isAccelarating == false) {
			DeAccelerate();
		}
		
	}


	/// <summary>
	/// Each call raises the PlayArea Animator speed by 0.03 until it reaches PlayArea.mee.maxSpeed,
	/// copies it to PlayArea.globalSpeed, then lifts the brake effect.
	/// </summary>
	void Accelerate(){	
		
		if(GameObject.Find("PlayArea").GetComponent<Animator>().speed < PlayArea.mee.maxSpeed){
				GameObject.Find("PlayArea").GetComponent<Animator>().speed +=0.03f;
				PlayArea.globalSpeed = GameObject.Find("PlayArea").GetComponent<Animator>().speed;
			}
		
		BrakeEffectUp();
		
		// Display speed gains 0.5 per call up to 100 and 0.2 above that. The cap is checked before
		// adding, so it can end one step over: 159.9 → 160.1 with a 160 cap.
		if(currentDisplaySpeed <= maxDisplaySpeed){
			if(currentDisplaySpeed <= 100){
				currentDisplaySpeed = currentDisplaySpeed + 0.5f;
			}else{
				currentDisplaySpeed = currentDisplaySpeed + 0.2f;
			}
			print("updating");
			
		}
		
	}
	
	/// <summary>
	/// Slows by 0.05 Animator speed and 0.5 display speed per call, and backs the camera off.
	/// </summary>
	void DeAccelerate(){

		if(GameObject.Find("PlayArea").GetComponent<Animator>().speed >= PlayArea.mee.minSpeed){
			GameObject.Find("PlayArea").GetComponent<Animator>().speed -=0.05f;
			PlayArea.globalSpeed = GameObject.Find("PlayArea").GetComponent<Animator>().speed;
		}
		
		if(currentDisplaySpeed > 10){
			currentDisplaySpeed = currentDisplaySpeed - 0.5f;
		}

		BrakeCam();
		
	}
	
	/// <summary>
	/// Stronger slowdown: 0.3 Animator speed and 10 display speed per call, with display speed
	/// clamped to 10, e.g. 15 → 5 → 10.
	/// </summary>
	public void Brake(){
		
		
		if(GameObject.Find("PlayArea").GetComponent<Animator>().speed >= PlayArea.mee.minSpeed){
			GameObject.Find("PlayArea").GetComponent<Animator>().speed -=0.3f;
			PlayArea.globalSpeed = GameObject.Find("PlayArea").GetComponent<Animator>().speed;
			// These flags change only when the Animator speed was actually lowered.
			isBrake = true;
			isAccelarating = false;
			
		}
		
		if(currentDisplaySpeed > 10) {
			currentDisplaySpeed = currentDisplaySpeed - 10f;
			if(currentDisplaySpeed < 10){
				currentDisplaySpeed = 10;
			}
		}
		
	}
	
	/// <summary>
	/// True while the camera is backed off. BrakeCam and BrakeReleaseCam start a tween only when
	/// this state changes, not on every frame they are called.
	/// </summary>
	bool breakDown;
	/// <summary>
	/// Tweens only y and z toward the current view's back point over one second, keeping the
	/// camera's x.
	/// </summary>
	void BrakeCam(){

		if(breakDown ==false){
			breakDown = true;
			
			
			if(PlayerPrefs.GetInt("currentCam") == 1)
					iTween.MoveTo(cam.gameObject,iTween.Hash("y",camBackPos.y,"z",camBackPos.z,"time",1f,"delay",0,"easetype","linear"));
			if(PlayerPrefs.GetInt("currentCam") == 2)
					iTween.MoveTo(cam.gameObject,iTween.Hash("y",camBackPos2.y,"z",camBackPos2.z,"time",1f,"delay",0,"easetype","linear"));
			if(PlayerPrefs.GetInt("currentCam") == 3)
					iTween.MoveTo(cam.gameObject,iTween.Hash("y",camBackPos3.y,"z",camBackPos3.z,"time",1f,"delay",0,"easetype","linear"));
		}

		
		
	}
	void BrakeReleaseCam(){

		if(breakDown){
			breakDown = false;
			if(PlayerPrefs.GetInt("currentCam") == 1)
				iTween.MoveTo(cam.gameObject,iTween.Hash("y",camPrePos.y,"z",camPrePos.z,"time",1f,"delay",0,"easetype","linear"));
		if(PlayerPrefs.GetInt("currentCam") == 2)
				iTween.MoveTo(cam.gameObject,iTween.Hash("y",camPrePos2.y,"z",camPrePos2.z,"time",1f,"delay",0,"easetype","linear"));
		if(PlayerPrefs.GetInt("currentCam") == 3)
				iTween.MoveTo(cam.gameObject,iTween.Hash("y",camPrePos3.y,"z",camPrePos3.z,"time",1f,"delay",0,"easetype","linear"));

		}



	}


	//BrakeEffects
	void BrakeEffectDown(){
		
		// Pitch 274 instead of the normal 270 dips the body while braking. Roll is 15 degrees per
		// unit of steering, e.g. rightVal 1 and leftval 0.4 give z = 9.
		car_body.transform.eulerAngles = new Vector3(274, 0f, 15f * rightVal + 15f * -leftval);

		
		carLights.SetActive(true);
		
		BrakeCam();
		
		
	}
	void BrakeEffectUp(){
		
		carLights.SetActive(false);
		
		isBrake = false;

		BrakeReleaseCam();
	}


	//move sideways
	void HandleMe()
	{

		// Button mode moves only once a value passes 0.1, so a single frame's press (0.07) does
		// not move the car.
		if(PlayerPrefs.GetString("controllerInput") == "button"){
			if (rightVal > 0.1) {
				MoveRight ();
			} 
			
			if (leftval > 0.1) {
				MoveLeft ();
			} 

			// Roll follows the slower-decaying R values, 7 degrees per unit.
			car_body.transform.eulerAngles = new Vector3(270f, 0f, 7f * rightRVal + 7f * -leftRVal);
			
		}


		if (PlayerPrefs.GetString ("controllerInput") == "tilt") {
			// Tilt mode: the device's sideways acceleration times 3 gives the signed move amount,
			// and times 1.5 the roll. A negative value moves left through the same method.
			inputxVal = Input.acceleration.x * 1.5f;
			MoveRightByTilte(Input.acceleration.x * 3f);
			
			
			car_body.transform.eulerAngles = new Vector3(270f, 0f, 7f * inputxVal);

		}


		
	}

	/// <summary>
	/// Sideways speeds that ramp up while moving one way and down while moving the other way, so a
	/// change of direction starts slowly.
	/// </summary>
	float speedIncR=0;
	float speedIncL=0;
	
	void MoveRightByTilte(float val){
		
		// Rises by 2 per call until it passes speed; with the default speed of 2 it goes 0 → 2 → 4
		// and stays there.
		if (speedIncR <= speed) {
			speedIncR += 2;
		}
		
		if (speedIncL >= 0) {
			speedIncL -= 2;
		}
		
		// Within x −8.1..2.52 the car moves freely; at or past an edge, only a value pointing back
		// inside moves it.
		if (this.gameObject.transform.position.x >= -8.1f) {
			
			if (this.gameObject.transform.position.x <= 2.52f) {
				transform.Translate (Vector3.right * (speedIncR * val)*Time.deltaTime * 0.8f);
			}
		}
		
		if (this.gameObject.transform.position.x >= 2.52f && val < 0 ) {
			transform.Translate (Vector3.right * (speedIncR * val)* Time.deltaTime * 0.8f);
		}

		if (this.gameObject.transform.position.x <= -8.10f && val > 0 ) {
			transform.Translate (Vector3.right * (speedIncR * val) * Time.deltaTime * 0.8f);
		}
		
		
		
		// At an edge the body is set upright at (270, 0, 0), and the steering value toward that
		// edge is zeroed.
		if (this.gameObject.transform.position.x >= 2.52f ) {
			rightVal = 0;
			
			float x = Mathf.LerpAngle(270,270,2);
			float y = Mathf.LerpAngle(0,0,2);
			float z = Mathf.LerpAngle(0,0,2);
			
			
			this.car_body.transform.eulerAngles = new Vector3(x,y,z);
			
		}
		
		if (this.gameObject.transform.position.x <= -8.10f) {
			float x = Mathf.LerpAngle(270,270,2);
			float y = Mathf.LerpAngle(0,0,2);
			float z = Mathf.LerpAngle(0,0,2);
			
			car_body.transform.localEulerAngles = new Vector3(x,y,z);
			leftval = 0;	
		}
	}
	
	/// <summary>
	/// Uses the same ramp and left edge as MoveRightByTilte, moving left for positive values; it
	/// has no right-edge check.
	/// </summary>
	void MoveLeftByTilte(float val){
		
		if (speedIncL <= speed) {
			speedIncL += 2;
		}
		
		if (speedIncR >= 0) {
			speedIncR -= 2;
		}
		
		if (this.gameObject.transform.position.x >= -8.1f) {
			transform.Translate (Vector3.left * (speedIncL * val) * Time.deltaTime * 0.8f);
		}
		
		if (this.gameObject.transform.position.x <= -8.10f ) {
			
			float x = Mathf.LerpAngle(270,270,2);
			float y = Mathf.LerpAngle(0,0,2);
			float z = Mathf.LerpAngle(0,0,2);
			
			car_body.transform.localEulerAngles = new Vector3(x,y,z);
			leftval = 0;
		}
	}

	//move sideways

	void MoveLeft(){
		
		// Button steering ramps in steps of 1.5: with speed 2 it goes 0 → 1.5 → 3 and then stops.
		if (speedIncL <= speed) {
			speedIncL += 1.5f;
		}
		
		if (speedIncR >= 0) {
			speedIncR -= 1.5f;
		}
		
		// Moves only while x is at least −8.1, so the car can end up to one frame's step past the
		// edge before it stops.
		if (this.gameObject.transform.position.x >= -8.1f) {
			transform.Translate (Vector3.left * speedIncL * Time.deltaTime * 0.8f);
		}
		
		if (this.gameObject.transform.position.x <= -8.10f ) {
			
			float x = Mathf.LerpAngle(270,270,2);
			float y = Mathf.LerpAngle(0,0,2);
			float z = Mathf.LerpAngle(0,0,2);
			
			car_body.transform.localEulerAngles = new Vector3(x,y,z);
			leftval = 0;
		}
	}
	
	void MoveRight(){
		
		if (speedIncR <= speed) {
			speedIncR += 1.5f;
		}
		
		if (speedIncL >= 0) {
			speedIncL -= 1.5f;
		}
		
		if (this.gameObject.transform.position.x <= 2.52f) {
			transform.Translate (Vector3.right * speedIncR * Time.deltaTime * 0.8f);
		}
		
		if (this.gameObject.transform.position.x >= 2.52f ) {
			
			rightVal = 0;
			
			float x = Mathf.LerpAngle(270,270,2);
			float y = Mathf.LerpAngle(0,0,2);
			float z = Mathf.LerpAngle(0,0,2);
			
			
			this.car_body.transform.eulerAngles = new Vector3(x,y,z);

		}
		
	}



	/// <summary>
	/// A border collision applies one brake step per contact.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "border"){	
			Brake();
			
		}
	}

	/// <summary>
	/// Slides the overtake texture to x 0 over half a second; overTakeBackPopup moves it back to
	/// −0.5.
	/// </summary>
	void overTakePopup(){

		iTween.MoveTo(otTexture.gameObject ,iTween.Hash("x",0f,"time",0.5f,"delay",0,"easetype","spring"));

	}

	void overTakeBackPopup(){
		iTween.MoveTo(otTexture.gameObject ,iTween.Hash("x",-0.5f,"time",0.5f,"delay",0,"easetype","spring"));
	}

	/// <summary>
	/// A border trigger only clears the accelerate flag, which makes ButtonControl decay speed on
	/// the following frames.
	/// </summary>
	void OnTriggerEnter(Collider other){

		if(other.gameObject.tag == "border"){

			isAccelarating=false;
			print("on trigger enter "+isAccelarating);
			
		}

		if(other.gameObject.tag == "OverTakeTrigger" && canOvertake == true ){


			// An overtake counts only while any of AI cars 2-5 is active and display speed is
			// within 60 of this car's top, e.g. at least 100 with a 160 cap.
			if((AICar2.mee != null && AICar2.mee.isActive) || (AICar3.mee != null && AICar3.mee.isActive) || (AICar4.mee != null && AICar4.mee.isActive) || (AICar5.mee != null && AICar5.mee.isActive)){

				if(currentDisplaySpeed >= maxDisplaySpeed - 60) {
					HudText.mee.overTakes++;
					HudText.mee.OverTextGui.text = HudText.mee.overTakes.ToString();

					// Spawns the popup prefab from Resources at the trigger's position.
					Instantiate(Resources.Load("OTPopUp"),other.transform.position,Quaternion.AngleAxis(180,Vector3.zero));
				}

			}

		}
		
	}
	
	/// <summary>
	/// Scales a size given for the 800x1280 reference layout to this screen, e.g. width 200 on a
	/// 1600-wide screen gives 400.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth, float textureHeight){

		guitextureName.pixelInset = new Rect (0,0, (Screen.width * (textureWidth / buildTexPageWidth)), (Screen.height * (textureHeight / buildTexPageHeight)));
		
	}

}
