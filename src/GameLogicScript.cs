/*
 * Runs one tow-truck level scene from start to finish. Start resets the counters and the shared
 * GameManager flags, hides every level's objects, sets the time budget for the current level and
 * places the truck. Update then runs every frame: it counts lapTime down, reacts to accidents, the
 * coin balance, damage and running out of fuel, and starts tow_levels_method while
 * start_main_method is set. That coroutine moves a stage value, countLevels, through four stages:
 * 0 waits for the port, 1 stops and sets up the hook scene, 2 tows once connected, and 3 pays
 * coins and sets youWin. Win, game over and pause all end in showDialog, and UI buttons call the
 * public methods. Because Update starts a new coroutine every frame, latch fields such as
 * loopCounter, connectedCounter, dummyCount, gameovercounter and checkwin keep the once-only steps
 * from repeating.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameLogicScript : MonoBehaviour 
{
	//------------level 2 components-----------
	public bool playCounterSound;
	/// <summary>
	/// Set at the end of levelStartPositionSetMethod during Start. While it is true, Update starts
	/// tow_levels_method once per frame.
	/// </summary>
	public bool start_main_method;
	/// <summary>
	/// Level 1 latch. It stays 0 until the tutorial has ended and the 90-second timer reset and
	/// popup4 have run once, then it becomes 1.
	/// </summary>
	public int tow_time_counter;
	public GameObject tow_Truck;
	/// <summary>
	/// Indexed by level minus 1, like allLevelsArrayObj, DryPorts, tow_stops and tow_ports, so
	/// level 2 uses index 1.
	/// </summary>
	public GameObject[] tow_car;
	/// <summary>
	/// The local z scale of this object is the hook length. tow_hook_forward_method subtracts 0.05
	/// per press and tow_hook_backward_method adds 0.05 back.
	/// </summary>
	public GameObject tow_hook;
	public GameObject tow_hook_fbtn;
	public GameObject tow_hook_rbtn;
	public GameObject[] tow_stops;
	public GameObject[] tow_ports;
	public GameObject arrow;

	public GameObject popup1;
	public GameObject popup2;
	public GameObject popup3;
	public GameObject popup4;
	public GameObject popup5;
	public GameObject popup6;

	public GameObject missionbg;
	public GameObject restartbtn;
	//-------truck chrome-------
	public GameObject truckChrome;

	public GameObject truckcolour1;

	/// <summary>
	/// Latch for setDummyPositions. Only the first call places objects, and every later call in the
	/// same scene does nothing.
	/// </summary>
	public int dummyCount;
	/// <summary>
	/// Latch that lets the stage-3 coin payout run only once, even though many tow_levels_method
	/// runs reach stage 3.
	/// </summary>
	public int loopCounter;
	/// <summary>
	/// Latch that plays the hook-connected sound and popup3 only once.
	/// </summary>
	public int connectedCounter;
	public int warningCount;
	
	/// <summary>
	/// These flags are static, so they keep their values across scene reloads; Start resets only
	/// startRotation3. rotationMethod3 and rotationMethod4 keep startRotation3 and startRotation4
	/// opposite to each other.
	/// </summary>
	public static bool startRotation;
	public static bool startRotation2;
	public static bool startRotation3;
	public static bool startRotation4;
	
	GameObject accelTutorial,brakeTutorial,speedoMetterTutorial,steeringTutorial,mapTutorial;
	bool speedZero;
	GameObject dialogBox;
	GameObject gameOverText;
	GameObject winText;
	GameObject pauseText;
	GameObject nextLevelBtn;
	GameObject resumeBtnObj;
	GameObject gameStop;
	GameObject frontWheel,rareWheel;
	GameObject helpScreen;
	/// <summary>
	/// Seconds left in the level. Start sets it for the level, Update subtracts frame time from it
	/// and copies it into GameManager.Instance.timerTime, and GameWinStars reads it to choose the
	/// stars.
	/// </summary>
	float lapTime;
	/// <summary>
	/// Latch that starts the low-fuel sound once, when fewer than 10 seconds remain.
	/// </summary>
	bool isFuelReserve;
	public GameObject levelCompleteBarObj;
	/// <summary>
	/// Set by stage 3 or by LevelBar_IEnumerator. Update reads it to run the win sequence and then
	/// clears it.
	/// </summary>
	bool youWin;
	/// <summary>
	/// Holds "pause", "gameover" or "win". showDialog and replayBtn branch on it, and before any of
	/// the three is assigned it matches no branch.
	/// </summary>
	string gameStatus;
	bool checkDryPort;
	public GameObject[] allLevelsArrayObj;
	public GameObject[] DryPorts;
	public GameObject controlsObj;
	/// <summary>
	/// Current stage of the tow sequence, from 0 to 3. Only the stage coroutines below advance it.
	/// </summary>
	int countValue;
	int countLevels;
	//----------level2--------------
	int numberOfLevels;
	
	//---------camera components for changing----------------
	public GameObject mainCamera;
	public GameObject maincamera2;
	public GameObject animationCamera;
	GameObject ResettingObj;
	public GameObject[] starObjArry;
	public GameObject[] playerVehiclesArray;
	public GameObject[] cameraArray1;
	GameObject[] activePassangers;
	public GameObject AnimationBus;
	/// <summary>
	/// Damage limit. Update ends the game once GameManager.Instance.damagePlayer reaches this
	/// value, which Start sets to 3.
	/// </summary>
	int truckLife;
	/// <summary>
	/// Index of the active camera in cameraArray1, cycling from 0 to 3.
	/// </summary>
	int cameraCount;
	float initialTime;



	public GameObject p1,p2;

	public GameObject[] DummyBoxes;

	public GameObject dummyvehicle;

	public GameObject justvan;

	public GameObject[] DummyVans;

	//Tut
	public GameObject reqtext;
	public bool animate;
	GameObject taphere;
	public GameObject boxrec;
	public GameObject[] tapArrows;
	public GameObject tapdialogue;
	bool delivered;
	bool destinationmethodstart;
	int l3, l4, l5, l6;
	public GameObject damagedtruck;

	public GameObject boxpicktxt;
	public GameObject boxdeliverdtxt;

	public GameObject gearboxf, gearboxr, forwardbtn, reversebtn;

	/// <summary>
	/// Control buttons in tutorial order. Level 1 unlocks them one at a time up to index 9, and
	/// indices 1 and 4 are the ones that deactiveCarControlls and showWarning lock.
	/// </summary>
	public  GameObject[] buttons;
	/// <summary>
	/// Number of level-1 tutorial steps completed. When it reaches 10, the tutorial is over and the
	/// timed tow task begins.
	/// </summary>
	public int tutorialCounter;
	public GameObject[] labels;

	/// <summary>
	/// Latch for gameWin, which clears it. This makes the win effects and the level advance happen
	/// once per scene.
	/// </summary>
	bool checkwin;
	public GameObject coins;
	/// <summary>
	/// Static coin balance. Start loads it from the PlayerPrefs key stringToStoreCoins, and each
	/// stage-3 payout writes it back.
	/// </summary>
	public static int coinsval;

	public int deliveredCount = 0;
	public int dc1,dc2,dc3,dc4,ds1,ds2,ds3,map1,map2,map3;

	public GameObject truckdialogue;
	public GameObject[] damagetruckboxes;

	public GameObject timerBar;
	public GameObject level5text;

	public GameObject[] missions;

	/// <summary>
	/// Latch for gameOver, so the end screen and its sounds are set up only once.
	/// </summary>
	public int gameovercounter;
	public int gameoverstopper;
	//--------------
	public GameObject allBoxDroppedText;
	/// <summary>
	/// Stops the lapTime countdown without pausing the game. It is set on a win and during the coin
	/// payout, and ExtendTime clears it.
	/// </summary>
	bool stopTime;
	/// <summary>
	/// True from the moment fuel runs out until ExtendTime runs. While it is set, Update skips the
	/// win branch.
	/// </summary>
	bool watchVideo;
	//--------
	void Awake()
	{
				// Starts the waving animation before the first frame. Update calls Play again
				// every frame while animate is true.
				p1.GetComponent<Animation>().Play("waving");
				p2.GetComponent<Animation>().Play("waving");
	}

	void Start () 
	{
		playCounterSound = true;
		start_main_method = false;
		watchVideo = false;
		stopTime = false;
		warningCount = 0;
		connectedCounter = 0;
		loopCounter = 0;
		dummyCount = 0;

		// Being static, this flag survives scene reloads, so it is reset here. The other rotation
		// flags keep whatever values they had before the scene loaded.
		startRotation3 = true;
		tow_time_counter = 0;

		// Level 1 starts with the timer bar hidden. tow_levels_method shows it once the tutorial
		// is finished.
		if(GameManager.Instance.currentLevel == 1)
		{
			timerBar.SetActive(false);
		}
		maincamera2.SetActive (false);
		animationCamera.SetActive (false);
		gameovercounter = 0;
		gameoverstopper = 0;
		arrow.SetActive (false);
		// PlayerPrefs.GetInt returns 0 when the key is missing, so a first run starts with 0
		// coins.
		coinsval = PlayerPrefs.GetInt ("stringToStoreCoins");
		coins.GetComponent<Text> ().text = coinsval.ToString ();

		//reset........
		#region main code
		dc1=0;dc2=0;dc3=0;dc4=0;ds1=0;ds2=0;ds3=0;map1=0;map2=0;map3=0;
		deliveredCount =0;
		l3=0;
		l4=0;
		l5=0;
		l6=0;
		checkwin = true;
		tutorialCounter=0;
		destinationmethodstart = true;
		delivered = false;
		animate = true;
		//--------level2--------
		all_Hide_On_Start_Method (allLevelsArrayObj);
		// This call ends by setting start_main_method, so the tow sequence begins on the next
		// Update.
		levelStartPositionSetMethod ();
		
		//---------------
		initialTime = Time.timeSinceLevelLoad;
		cameraCount = 0;
		all_Hide_On_Start_Method (DryPorts);
		hideHelpScreen ();
		// Leaves cameraArray1[0] as the only active camera, which matches cameraCount = 0. The
		// array needs at least four entries.
		for (int i=1; i<=3; i++) 
		{
			cameraArray1[i].SetActive (false);
		}
		
		ResettingObj = GameObject.Find ("ResettingObject");
		//---
		all_Hide_On_Start_Method (playerVehiclesArray);
		all_Hide_On_Start_Method (starObjArry);
		levelCompleteBarObj.SetActive (false);
		
		youWin = false;
		countLevels = 0;
		numberOfLevels = 0;
		checkDryPort = false;
		isFuelReserve = false;
		accelTutorial = GameObject.Find ("ToturialAcc");
		brakeTutorial = GameObject.Find ("ToturialBrake");
		speedoMetterTutorial = GameObject.Find ("ToturialSpeedo");
		steeringTutorial = GameObject.Find ("ToturialSteering");
		mapTutorial = GameObject.Find ("ToturialMap");
		
		GameManager.Instance.FuelEmpty = false;
		GameManager.Instance.pauseG = false;
		GameManager.Instance.winG = false;
		GameManager.Instance.overG = false;
		speedZero = false;
		GameManager.Instance.activeLevels = false;
		GameManager.Instance.sulphateCounter = 0;
		// Time.timeScale and AudioListener.pause are global and carry over across scene loads.
		// Pause and game over can leave them frozen, so they are restored here.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		dialogBox = GameObject.Find ("DialogBox");
		gameOverText = GameObject.Find ("GameOverText");
		resumeBtnObj = GameObject.Find ("ResumeBtn");
		winText = GameObject.Find ("WinText");
		pauseText = GameObject.Find ("PauseText");
		frontWheel = GameObject.Find ("FL");
		rareWheel = GameObject.Find ("RR");
		nextLevelBtn = GameObject.Find ("NextButton");
		//-----
		if (GameManager.Instance.currentLevel == 1) 
		{
			// Time budgets in seconds for each level. Level 1 gets a large value during the
			// tutorial and is cut to 90 when the tutorial ends. Levels above 8 share 520 seconds.
			lapTime = 1000f;
			GameManager.Instance.timerTime = 1000;
		}
		
		if (GameManager.Instance.currentLevel == 2) 
		{
			lapTime = 120f;
			GameManager.Instance.timerTime = 120;
		}
		
		if (GameManager.Instance.currentLevel == 3) 
		{
			lapTime = 150f; 
			GameManager.Instance.timerTime = 150;
		}
		
		if (GameManager.Instance.currentLevel == 4) 
		{
			lapTime = 90f; 
			GameManager.Instance.timerTime = 90;
		}

		if (GameManager.Instance.currentLevel == 5) 
		{
			lapTime = 150f; 
			GameManager.Instance.timerTime = 150;
		}


		if (GameManager.Instance.currentLevel == 6) 
		{
			lapTime = 90f; 
			GameManager.Instance.timerTime = 90;
		}

		if (GameManager.Instance.currentLevel > 8) 
		{
			lapTime = 520f;
			GameManager.Instance.timerTime = 520;
		}

		
		isFuelReserve = false;
		// Parks the dialog off-screen at x = -900. showDialog moves it to x = 0 to show it.
		dialogBox.transform.localPosition = new Vector3 (-900, 0, 6);
		//--------level2--------
		activePassangers = GameObject.FindGameObjectsWithTag ("passenger");
		//------------
		EnableVehiclesCheck ();
		truckLife = 3;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		// Update counts down only while startTimer is true and both pauseStatus and winG are
		// false.
		GameManager.Instance.startTimer = true;
		#endregion
	}

	void mymethod()
	{
		Debug.Log ("Itween Method Complete________");
		taphere.SetActive (false);
		delivered = true;
		Debug.Log ("**********delivered=" + delivered);
	}
	
	void Update () 
	{
		ConsoliAds.Instance.HideBanner();
		#region main code



		// start_main_method stays true after Start, so a new tow_levels_method coroutine begins
		// every frame. The latch fields keep the once-only steps from repeating across these
		// overlapping runs.
		if (start_main_method) 
		{
			StartCoroutine (tow_levels_method ());
		}
		//---timer Exceed 
		if(GameManager.Instance.timerTime == 0 || lapTime == 0)
		{
			foreach(GameObject button in buttons)
			{
				button.SetActive(false);
			}
			stopEnvironment();
		}

		if (who.accident) 
		{
			// Clearing the flag here means each accident is handled only once.
			who.accident=false;
			// Level 1 only shows popup6. Other levels show popup1 for counts 1 to 3 and charge 30
			// coins when the balance covers it, so 45 becomes 15 while 20 stays 20.
			if(GameManager.Instance.currentLevel == 1)
			{
				StartCoroutine(displayPopup(3));
			}
			else
			{
				if (who.accidentCount == 1 || who.accidentCount == 2 || who.accidentCount == 3) 
				{
					if(GameManager.Instance.currentLevel != 1)
					{
						StartCoroutine(displayPopup(1));
					}
					
				}
				if (coinsval >= 30) 
				{
					coinsval -= 30;
					coins.GetComponent<Text> ().text = coinsval.ToString ();
				}
				
			}
			


		}

		// This check runs every frame while the condition holds, so displayPopup(2) is started
		// again and again. The gameovercounter latch in gameOver keeps the end screen from being
		// set up more than once.
		if (coinsval < 0 || who.accidentCount>3) 
		{
			if(GameManager.Instance.currentLevel != 1)
			{
				StartCoroutine(displayPopup(2));
			}
		}

		coins.GetComponent<Text> ().text = coinsval.ToString ();
		Debug.Log ("*******coinsval=" +coinsval);
				//------------------------------
		if (animate == true) 
		{
			p1.GetComponent<Animation>().Play("waving");
			p2.GetComponent<Animation>().Play("waving");
		}
		Debug.Log ("destinationmethodstartvalue********************"+destinationmethodstart);
		Debug.Log ("GameManager.Instance.Rewardvideo"+GameManager.Instance.Rewardvideo);
		// When GameManager.Instance.Rewardvideo is set, this moves FuelRunout off-screen and adds
		// 30 seconds through ExtendTime. It then clears the flag so the bonus is applied once.
		if (GameManager.Instance.Rewardvideo == true) 
		{
			Time.timeScale=1;  
			GameObject.Find ("FuelRunout").transform.localPosition = new Vector3 (900, 0, 6.9f);
			ExtendTime();
			GameManager.Instance.Rewardvideo = false;
		}
		// The win branch needs time left and no pending fuel-out offer. It freezes the timer,
		// starts braking and grows LevelProBar over 5 s with gameWin as the completion callback.
		// It also calls gameWin directly, and checkwin makes whichever call comes second do
		// nothing.
		if (youWin && lapTime>0 && !watchVideo) 
		{
			stopTime=true;
			Debug.Log("win Method in Update");
			speedZero = true;
			levelCompleteBarObj.SetActive (true);
			GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
			iTween.ScaleTo(GameObject.Find("LevelProBar"),iTween.Hash("x",1.9,"islocal",true,"easeType",iTween.EaseType.linear,"time",5.0f,"onComplete", "gameWin","oncompletetarget",this.gameObject));
			if(checkwin)
			{
				gameWin();
			}
			youWin = false;
		}
		
		// ApplyBrake cuts the truck's velocity by 10% per frame, so 20 becomes 18 and then 16.2.
		// After 60 frames about 0.2% of the speed is left.
		if (speedZero) 
		{
			ApplyBrake ();
		}
		// The flag is cleared after handling so that game over runs only once for it.
		if (GameManager.Instance.myGameOver) 
		{
			gameOver ();
			GameManager.Instance.myGameOver = false;
			stopEnvironment ();
		}
		// Damage reaching truckLife ends the game. damagePlayer is reset to 0 so this branch does
		// not fire again on the next frame.
		if (GameManager.Instance.damagePlayer >= truckLife) 
		{
			gameOver ();
			GameManager.Instance.damagePlayer = 0;
			GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
			stopEnvironment ();
		}
		//port
		if (GameManager.Instance.selectedMode == 2 && GameManager.Instance.collideWithPort) 
		{
			checkDryPort = false;
			GameManager.Instance.collideWithPort = false;
		}
		// Fuel-out: once the countdown reaches zero or below, FuelEmpty latches so this branch
		// runs once. The truck brakes, the FuelRunout panel moves to the centre and pauseStatus
		// stops the countdown until ExtendTime. timeScale stays at 1, so braking keeps working.
		if (GameManager.Instance.timerTime <= 0 && !GameManager.Instance.FuelEmpty) 
		{
			speedZero=true;
			watchVideo = true;
			GameManager.Instance.FuelEmpty = true;
			GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("FuelRunout").transform.localPosition = new Vector3 (0f, 0f, 6f);
			GameManager.Instance.pauseStatus = true;
			Time.timeScale = 1;
			speedZero=true;
		}
		else if (GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus && !GameManager.Instance.winG) 
		{
			if(!stopTime)
			{
				lapTime = lapTime - Time.deltaTime;
			}
			GameManager.Instance.timerTime = lapTime;

			if (GameManager.Instance.timerTime < 10 && !isFuelReserve && !GameManager.Instance.gameoverStatus && !youWin && !stopTime) 
			{
				isFuelReserve = true;
				GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Play ();
			}
		}
#endregion
	}

	IEnumerator waitMethod()
	{

		yield return new WaitForSeconds (2f);

	}

	/// <summary>
	/// Hides the gearboxf/forwardbtn pair, shows the gearboxr/reversebtn pair and clears
	/// isForwardEnable. gearboxreverse undoes exactly these changes.
	/// </summary>
	public void gearboxforward()
	{
		gearboxf.SetActive (false);
		gearboxr.SetActive (true);
		forwardbtn.SetActive (false);
		reversebtn.SetActive (true);
		GameManager.Instance.isForwardEnable = false;
	}
	public void gearboxreverse()
	{
		gearboxf.SetActive (true);
		gearboxr.SetActive (false);
		reversebtn.SetActive (false);
		forwardbtn.SetActive (true);
		GameManager.Instance.isForwardEnable = true;
	}

	/// <summary>
	/// Restarts the countdown, releases the brake and resumes audio in one step.
	/// </summary>
	void spotOk()
	{
		GameManager.Instance.startTimer = true;
		GameManager.Instance.pauseStatus = false;
		speedZero = false;
		AudioListener.pause = false;
	}



	/*********************Methods for changing the camera********************************/
	
	void CameraChange_General_Method(GameObject[] cameObj)
	{
		Debug.Log ("time scale in general method is:"+Time.timeScale);
		cameraCount++;
		if (cameraCount < 4) {
			cameObj [cameraCount - 1].SetActive (false);
			cameObj [cameraCount].SetActive (true);
		}
		if (cameraCount == 4) {
			cameObj [3].SetActive (false);
			cameObj [0].SetActive (true);
			cameraCount = 0;
		}
	}
	
	
	public void CameraChange_Method()
	{
		Debug.Log ("time scale is:"+Time.timeScale);
		CameraChange_General_Method (cameraArray1); 
	}

	/***************** Method to Enable the activeplayer in the vehicles list ************/
	void EnableVehiclesCheck()
	{
		playerVehiclesArray [GameManager.Instance.truckColor].SetActive (true);
	}

	//-------------------------------  All Hide On Start General Method  --------------------------
	void all_Hide_On_Start_Method(GameObject[] hideGameobject)
	{
		// Deactivates each entry in turn, so every entry in the array must be set.
		foreach (GameObject ob in hideGameobject) {
			ob.SetActive (false);
		}
	}

	//------------------------------- Game Objects position and Rotation ......
	void GameObjectPostion_Rotation_Method(GameObject cameraObject, float pX, float pY, float pZ,float rX,float rY,float rZ)
	{
		// Both values are local, so they are relative to the object's parent.
		cameraObject.transform.localPosition = new Vector3 (pX, pY, pZ);
		cameraObject.transform.localRotation = Quaternion.Euler(rX,rY,rZ);
	}

	//----------------------------  Methods colled using Ienumerator Function ------------------------.

	void HidetheLevelBar()
	{
		// Resets the bar's x scale to 0, so the next ScaleTo grows it from empty again.
		GameObject.Find("LevelProBar").transform.localScale = new Vector3(0f, 0.5f, 0f);
		levelCompleteBarObj.SetActive (false);
	}
	
	/// <summary>
	/// Shows the bar and grows it to an x scale of 1.9 over 5 s. youWin is set after 4 s, before
	/// HidetheLevelBar runs at the 5-second mark.
	/// </summary>
	IEnumerator LevelBar_IEnumerator()
	{
		levelCompleteBarObj.SetActive (true);
		iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x",1.9,"islocal",true,"easeType",iTween.EaseType.linear,"time",5.0f,"onComplete", "HidetheLevelBar","oncompletetarget",this.gameObject));
		yield return new WaitForSeconds(4.0f);
		youWin = true;
	}




	void toturialActive()
	{
		if(GameManager.Instance.currentLevel==1)
		{
			accelTutorial.SetActive(true);
			brakeTutorial.SetActive(true);
			speedoMetterTutorial.SetActive(true);
			steeringTutorial.SetActive(true);
		}
	}
	
	/// <summary>
	/// Does nothing while the game is paused or over. Otherwise it flips pauseStatus, which
	/// pauseGame then forces to true, and opens the pause dialog.
	/// </summary>
	public void pauseButton()
	{
		if(!isGamePaused())
		{
			Debug.Log("In**********************************");
			GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;
			pauseGame ();
		}
	}
	
	/// <summary>
	/// Looks for any active entry in playerVehiclesArray and, when one is found, damps the velocity
	/// of tow_Truck's Rigidbody once. The break keeps it to a single 10% cut per call.
	/// </summary>
	void ApplyBrake() 
	{
		for (int i = 0; i<playerVehiclesArray.Length; i++) 
		{
			if(playerVehiclesArray[i].activeSelf)
			{
				Debug.Log ("Ente in Break_________________________");
				tow_Truck.GetComponent<Rigidbody>().velocity = tow_Truck.GetComponent<Rigidbody>().velocity * 0.90f;
				break;
			}
		}
	}
	
	bool isGamePaused()
	{
		if(GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Sets the pause flags and pauses audio, shows the pause dialog and then freezes time.
	/// resumeBtn reverses these steps.
	/// </summary>
	void pauseGame ()
	{
		GameManager.Instance.pauseG = true;
		GameManager.Instance.pauseStatus = true;
		gameStatus = "pause";
		AudioListener.pause = true;
		showDialog ();
		Time.timeScale = 0;
	}
	
	void gameOver()
	{
		// The gameovercounter latch makes repeated calls do nothing. The first call stops the
		// countdown, hides vehicle 0, swaps the music for the game-over sound and opens the
		// dialog, where timeScale is set back to 1.
		if (gameovercounter == 0) 
		{
			gameovercounter = 1;
				GameManager.Instance.overG = true;
				GameManager.Instance.startTimer = false;
				GameManager.Instance.gameoverStatus = true;
				gameStatus = "gameover";
				playerVehiclesArray [0].SetActive (false);
				GameObject.Find ("BackGround").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("GameOverSound").GetComponent<AudioSource> ().Play ();
				GameManager.Instance.pauseStatus = true;
				Debug.Log ("******gameover sound playing****");
				showDialog ();
		}
	}
	
	void gameWin()
	{
		// Runs once per scene because of checkwin. showDialog is called before currentLevel is
		// advanced, so the dialog still sees the level just won.
		if (checkwin) 
		{
			checkwin = false;
			youWin=false;
			
			Debug.Log("*************current levelinwin:" +GameManager.Instance.currentLevel); 
			Debug.Log ("TTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTT");
			GameManager.Instance.winG = true;
			levelCompleteBarObj.SetActive (false);
			GameManager.Instance.pauseStatus = true;
			gameStatus = "win";
			Debug.Log("*************current levelinwin2:" +GameManager.Instance.currentLevel); 
			playerVehiclesArray [0].SetActive (false);
			GameObject.Find ("BackGround").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("WinSound").GetComponent<AudioSource> ().Play ();
			GameManager.Instance.pauseStatus = true;
			showDialog ();
			// Advances currentLevel by one for levels 1 to 6, so 3 becomes 4, while levels above 6
			// stay as they are. replayBtn steps it back, and NextBtn reloads the scene so that
			// Start reads the new value.
			if(GameManager.Instance.currentLevel == 1)
			{
				GameManager.Instance.currentLevel =2;
			}
			else if(GameManager.Instance.currentLevel == 2)
			{
				GameManager.Instance.currentLevel =3;
			}
			else if(GameManager.Instance.currentLevel == 3)
			{
				GameManager.Instance.currentLevel =4;
			}
			else if(GameManager.Instance.currentLevel == 4)
			{
				GameManager.Instance.currentLevel =5;
			}
			else if(GameManager.Instance.currentLevel == 5)
				{
					GameManager.Instance.currentLevel =6;
				}
			else if(GameManager.Instance.currentLevel == 6)
			{
				GameManager.Instance.currentLevel =7;
			}
			Debug.Log("*************current level3:" +GameManager.Instance.currentLevel);
			destinationmethodstart=false;
			// trackcounter in PlayerPrefs defaults to 1, grows by at most one per win and stops at
			// 6. After winning level 2, currentLevel is 3, so a stored value of 2 becomes 3, while
			// a stored 6 is left unchanged.
			int trackCounter = PlayerPrefs.GetInt("trackcounter", 1);
			if (trackCounter < 6 && GameManager.Instance.currentLevel > trackCounter) 
			{
				trackCounter++;
				PlayerPrefs.SetInt("trackcounter", trackCounter);
			}
		}
	}
	
	
	public void WatchVideo_To_GetTime()    //---------
	{
		Debug.Log ("Enter in Fuel Run Out");
		ConsoliAds.Instance.ShowInterstitial(5);

	}
	
	/// <summary>
	/// Resumes play after fuel-out. It clears the pause, win and FuelEmpty flags, forces
	/// selectedMode to 2 and adds 30 s to lapTime, so -0.02 becomes 29.98. timerTime is set to 30
	/// here but is overwritten with lapTime on the next counting frame.
	/// </summary>
	void ExtendTime()
	{
		GameManager.Instance.startTimer = true;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.winG = false;
		GameManager.Instance.selectedMode = 2;
		GameManager.Instance.gameFreeMode = false;
        stopTime=false;
        watchVideo = false;        
        GameManager.Instance.timerTime = 30;
        GameManager.Instance.FuelEmpty = false;
		
		GameObject.Find ("BuyFuelDiaLog").transform.localPosition = new Vector3 (900, 0, 6.9f);
		lapTime = lapTime + 30f;
		GameManager.Instance.pauseStatus = false;
		speedZero = false;
		Time.timeScale = 1;
		speedZero=false;
		
	}
	
	void showDialog()
	{
		// Chooses the texts and buttons from gameStatus and then slides dialogBox from x = -900 to
		// 0. Game over restores timeScale to 1 so the dialog can be used.
		if (gameStatus == "gameover") 
		{
			winText.SetActive (false);
			gameOverText.SetActive (true);
			pauseText.SetActive (false);
			resumeBtnObj.SetActive (false);
			nextLevelBtn.SetActive (false);
			restartbtn.SetActive (true);
			GameManager.Instance.myGameOver = false;
			Time.timeScale = 1;
		} 
		else if (gameStatus == "win") 
		{
			GameManager.Instance.steeringStatus = false;
			winText.SetActive(true);
            restartbtn.SetActive(true);
			gameOverText.SetActive (false);
			pauseText.SetActive (false);
			nextLevelBtn.SetActive (true);
			resumeBtnObj.SetActive(false);
			ConsoliAds.Instance.ShowInterstitial (4);
			
			// gameWin calls this before it advances currentLevel, so a value of 6 here means level
			// 6 was just won, and the Next button is hidden.
			if(GameManager.Instance.currentLevel == 6)
			{
				nextLevelBtn.SetActive(false);
			}


			
		} 
		else if (gameStatus == "pause") 
		{
			winText.SetActive (false);
			gameOverText.SetActive (false);
			nextLevelBtn.SetActive (false);
			restartbtn.SetActive (true);
			ConsoliAds.Instance.ShowInterstitial (2);
		}
		dialogBox.transform.localPosition = new Vector3 (0, 0, 6);
	}
	
	/// <summary>
	/// Gives stars by the time left: more than 60 s gives 3, more than 40 s gives 2, and more than
	/// 10 s gives 1. With 45 s left, stars 0 and 1 appear and star 2 is hidden. Time freezes 1 s
	/// later, and because WaitForSeconds uses scaled time, these waits only run while timeScale is
	/// above 0.
	/// </summary>
	IEnumerator GameWinStars()
	{
		if (lapTime > 60) 
		{
			Debug.Log("Enter in Sixty");
			yield return new WaitForSeconds(0.5f);
			starObjArry [0].SetActive (true);
			iTween.PunchPosition (starObjArry [0], iTween.Hash ("y", 50, "time", 2));
			yield return new WaitForSeconds(0.5f);
			starObjArry [1].SetActive (true);
			iTween.PunchPosition (starObjArry [1], iTween.Hash ("y", 50, "time", 2));
			yield return new WaitForSeconds(0.5f);
			starObjArry [2].SetActive (true);
			iTween.PunchPosition (starObjArry [2], iTween.Hash ("y", 50, "time", 2));
		} 
		else if (lapTime > 40) 
		{
			yield return new WaitForSeconds(1f);
			starObjArry [0].SetActive (true);
			iTween.PunchPosition (starObjArry [0], iTween.Hash ("y", 1, "time", 1));
			yield return new WaitForSeconds(1f);
			starObjArry [1].SetActive (true);
			iTween.PunchPosition (starObjArry [1], iTween.Hash ("y", 1, "time", 1));
			starObjArry [2].SetActive (false);
		}
		else if (lapTime > 10) 
		{
			yield return new WaitForSeconds(1f);
			starObjArry [0].SetActive (true);
			iTween.PunchPosition (starObjArry [0], iTween.Hash ("y", 1, "time", 1));
			starObjArry [1].SetActive (false);
			starObjArry [2].SetActive (false);
		}
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0f;
	}
	
	/// <summary>
	/// Clears pauseStatus, restores time and audio, and moves dialogBox back to x = -900.
	/// </summary>
	public void resumeBtn()
	{
		Debug.Log("Resume button clicked !");
		GameManager.Instance.pauseStatus = false;
		Time.timeScale=1f;
		AudioListener.pause = false;
		dialogBox.transform.localPosition = new Vector3 (-900, 0, 6);
	}
	
	public void mainMenuBtn()
	{
		// timeScale carries over across scene loads, so it is restored before loading scene 0.
		Time.timeScale=1;
		Application.LoadLevel (0);
	}
	
	public void replayBtn()
	{
		Debug.Log("*************current level4:" +GameManager.Instance.currentLevel); 
		// gameWin has already advanced currentLevel, so after a win it is stepped back to replay
		// the same level. Winning level 3 makes it 4, and this restores 3 before the current scene
		// reloads.
		if(gameStatus == "win")
		{
			GameManager.Instance.currentLevel--;
		}
		Time.timeScale=1;  
		Debug.Log("*************current level5:" +GameManager.Instance.currentLevel); 
		Application.LoadLevel (Application.loadedLevel);
		Debug.Log("*************current level6:" +GameManager.Instance.currentLevel);
	}
	
	public void NextBtn()
	{
		// Restoring timeScale lets the 3-second WaitForSeconds in NextLevelLoading actually pass.
		// The reloaded scene then starts the level that gameWin stored in currentLevel.
		Time.timeScale=1;  
		Debug.Log("*************current level1:" +GameManager.Instance.currentLevel);
		GameManager.Instance.nextlevel = true;
		
		restartbtn.transform.localPosition= new Vector3(+7,restartbtn.transform.position.y,GameObject.Find("RestartBtn").transform.position.z);
		GameObject.Find("MainMenuBtn").transform.localPosition = new Vector3(-7,GameObject.Find("MainMenuBtn").transform.position.y,GameObject.Find("MainMenuBtn").transform.position.z);
		GameObject.Find("NextButton").transform.localPosition = new Vector3(-7,GameObject.Find("MainMenuBtn").transform.position.y,GameObject.Find("MainMenuBtn").transform.position.z);
		Debug.Log("*************current level2:" +GameManager.Instance.currentLevel); 
		StartCoroutine (NextLevelLoading ());
		Debug.Log ("*************current level3:" + GameManager.Instance.currentLevel);
	}
	
	IEnumerator NextLevelLoading()
	{
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel(Application.loadedLevel);
		
	}
	

	
	public void showHelpScreen()
	{
		GameManager.Instance.helpEnable = false;
		// Setting pauseStatus stops the countdown while help is open. The direct localPosition
		// write is what centres the panel.
		GameManager.Instance.pauseStatus = true;
		animateDialog(GameObject.Find ("HelpScreen"), new Vector3(0, 0, 6));
		GameObject.Find ("HelpScreen").transform.localPosition = new Vector3(0, 0, 6);
	}
	
	public void hideHelpScreen()
	{
		// Start calls this, so it also clears gameoverStatus at the beginning of every scene.
		GameObject.Find ("HelpScreen").transform.localPosition = new Vector3(-900, 0, 6);
		animateDialog(GameObject.Find ("HelpScreen"), new Vector3(-900, 0, 6));
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
	}

	/// <summary>
	/// Pauses the countdown and shows missionbg plus missions[level - 1] for levels 1 to 6.
	/// hideInfo reverses both steps.
	/// </summary>
	public void showInfo()
	{
		Debug.Log ("******show info*******");
		GameManager.Instance.pauseStatus = true;
		missionbg.SetActive (true);
		if(GameManager.Instance.currentLevel==1)
		{
			missions[0].SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==2)
		{
			missions[1].SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==3)
		{
			missions[2].SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==4)
		{
			missions[3].SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==5)
		{
			missions[4].SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==6)
		{
			missions[5].SetActive(true);
		}
	}

	/// <summary>
	/// Locks buttons 1 and 4, shows missions[0] for 3 s and then unlocks them. speedZero is left
	/// true when the coroutine ends.
	/// </summary>
	IEnumerator showWarning()
	{
		GameManager.Instance.pauseStatus = true;
		speedZero = true;
		buttons [1].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = false; 
		buttons [4].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = false; 
		missions[0].SetActive(true);
		yield return new WaitForSeconds(3.0f);
		missions [0].SetActive (false);
		buttons [1].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = true; 
		buttons [4].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = true; 
		GameManager.Instance.pauseStatus = false;
	}

	public void hideInfo()
	{
		GameManager.Instance.pauseStatus = false;
		Debug.Log ("*****hideinfo*******");
		missionbg.SetActive (false);
		if(GameManager.Instance.currentLevel==1)
		{
			missions[0].SetActive(false);
		}
		else if(GameManager.Instance.currentLevel==2)
		{
			missions[1].SetActive(false);
		}
		else if(GameManager.Instance.currentLevel==3)
		{
			missions[2].SetActive(false);
		}
		else if(GameManager.Instance.currentLevel==4)
		{
			missions[3].SetActive(false);
		}
		else if(GameManager.Instance.currentLevel==5)
		{
			missions[4].SetActive(false);
		}
		else if(GameManager.Instance.currentLevel==6)
		{
			missions[5].SetActive(false);
		}
	}
	
	//------------------- Pause ,Resume , speed zero ---------------------
	void stopEnvironment()
	{
		AudioListener.pause = true;
		Time.timeScale=0;
		
	}
	void resumeEnvironment()
	{
		Time.timeScale=1;
		AudioListener.pause = false;
	}
	
	
	//------------------------ Animate Methods -----------------
	void animateDialog(GameObject gameObj, Vector3 points)
	{
	}
	
	void LabelScalingMethod(GameObject objToScale)
	{
		
		
		// Requests a looping ping-pong scale to 1.2 on x and y, with each leg taking 0.5 s.
		iTween.ScaleTo(objToScale ,iTween.Hash("x", 1.2,"y", 1.2,"islocal",true, "easeType",iTween.EaseType.linear, "LoopType",iTween.LoopType.pingPong
                                                ,"time", 0.5f, "oncompletetarget", this.gameObject));
	}

	public void breakSoundPlay()
	{
		Debug.Log ("***********brake sound method***********");
		GameObject.Find ("brakesound").GetComponent<AudioSource> ().Play ();
	}

	public void switchToNextButton()
	{
		// One level-1 tutorial step: it locks the current button's EventTrigger, hides its label
		// and advances tutorialCounter. When the counter reaches 10, tow_levels_method starts the
		// timed task. Calls at 10 or above, or on other levels, do nothing.
		if(GameManager.Instance.currentLevel == 1 && tutorialCounter<10)
		{
			Debug.Log("***************TutorialCounter:"+tutorialCounter);
			buttons[tutorialCounter].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = false; 
			labels[tutorialCounter].SetActive(false);
			tutorialCounter++;
		}
	}
 
	//------------level 2 components----------------
	public void tow_hook_forward_method()
	{
		// While the hook is not connected, each press subtracts 0.05 from the hook's z scale, so
		// -1.3 becomes -1.35. No limit is applied in this direction.
		if (!collisionDetection.isConnected) 
		{
			GameObject.Find ("hooksound").GetComponent<AudioSource> ().Play ();
			tow_hook.transform.localScale -= new Vector3(0,0,0.05f);
			Debug.Log("isconnected="+collisionDetection.isConnected);
		}
	}

	public void tow_hook_backward_method()
	{
		// Adds 0.05 only while the z scale is at or below -1.2904, so -1.3 becomes -1.25 and
		// further presses then do nothing.
		if (tow_hook.transform.localScale.z <= -1.2904 && !collisionDetection.isConnected) 
		{
			GameObject.Find ("hooksound").GetComponent<AudioSource> ().Play ();
			tow_hook.transform.localScale += new Vector3(0,0,0.05f);
			Debug.Log("isconnected="+collisionDetection.isConnected);
		} 
	}
	
	/// <summary>
	/// Sets the starting pose for each level. Level 2 starts directly in the hook scene, with
	/// controls locked and animationCamera active. Levels 3 to 6 place the truck and show the
	/// arrow, and level 1 keeps its scene pose. The method always finishes by setting
	/// start_main_method.
	/// </summary>
	void levelStartPositionSetMethod()
	{
		Debug.Log("*************im in level start position set method*********************");
		if(GameManager.Instance.currentLevel==2)
		{
			speedZero = true;
			arrow.SetActive(false);
			mainCamera.SetActive(false);
			maincamera2.SetActive(false);
			animationCamera.SetActive(true);
			tow_car[1].SetActive(true);
			tow_hook_fbtn.SetActive(true);
			tow_hook_rbtn.SetActive(true);
			deactiveCarControlls();
			setDummyPositions();
		}
		else if(GameManager.Instance.currentLevel==3)
		{
			tow_Truck.transform.localPosition = new Vector3 (1728.42f,426.54f,2484.27f);
			tow_Truck.transform.localRotation = Quaternion.Euler(0,-97.4068f,0f);
			arrow.SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==4)
		{
			tow_Truck.transform.localPosition = new Vector3 (1876.75f,426.24f,2166.79f);
			tow_Truck.transform.localRotation = Quaternion.Euler(0,87.24243f,0);
			allLevelsArrayObj[3].SetActive(true);
			arrow.SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==5)
		{
			tow_Truck.transform.localPosition = new Vector3 (2230.02f,426.29f,2418.012f);
			tow_Truck.transform.localRotation = Quaternion.Euler(0,316.4057f,0f);
			arrow.SetActive(true);
		}
		else if(GameManager.Instance.currentLevel==6)
		{
			tow_Truck.transform.localPosition = new Vector3 (1925.317f,426.3f,2402.383f);
			tow_Truck.transform.localRotation = Quaternion.Euler(0,629.4872f,0);
			allLevelsArrayObj[5].SetActive(true);
			arrow.SetActive(true);
			tow_car[5].GetComponent<BoxCollider>().enabled = false;
		}

		start_main_method = true;
	}

	void setDummyPositions()
	{
		// Because level 2 calls this from Start, the later call from count_level_one_method does
		// nothing in that level.
		if (dummyCount == 0) 
		{
			dummyCount =1;
			Debug.Log ("im in dummy position set method");
				if(GameManager.Instance.currentLevel==1)
				{
					
				}
				else if(GameManager.Instance.currentLevel==2)
				{
				speedZero = true;
				tow_Truck.transform.localPosition = new Vector3 (2261.331f,426.258f,2355.337f);
				tow_Truck.transform.localRotation = Quaternion.Euler(-0.05578613f,352.2086f,0.001098633f);
				tow_car[1].transform.localPosition = new Vector3 (2261.73f,427.1f,2346.83f);
				tow_car[1].transform.localRotation = Quaternion.Euler(0.8956146f,173.4425f,359.6519f);
				animationCamera.transform.localPosition = new Vector3 (2277.9f,432.24f,2356.83f);
				animationCamera.transform.localRotation = Quaternion.Euler(-1.547104f,-97.16139f,359.8387f);

				}
				else if(GameManager.Instance.currentLevel==3)
				{
				tow_Truck.transform.localPosition = new Vector3 (1634.515f,426.3971f,2052.1f);
				
				tow_Truck.transform.localRotation = Quaternion.Euler(-0.5354156f,178.5826f,0.9835205f);
				
				tow_car[2].transform.localPosition = new Vector3 (1634.52f,427.43f,2060.53f);
				tow_car[2].transform.localRotation = Quaternion.Euler(0.540741f,358.8945f,-0.9805908f);
				
				
				animationCamera.transform.localPosition = new Vector3 (1620.76f,432.8f,2053.16f);
				animationCamera.transform.localRotation = Quaternion.Euler(-0.3382874f,90.45007f,1.418579f);
				
				maincamera2.transform.localPosition = new Vector3 (1634.14f,431.67f,2070.11f);
				maincamera2.transform.localRotation = Quaternion.Euler(11.69299f,178.6879f,0.2094269f);

				}
				else if(GameManager.Instance.currentLevel==4)
				{

				tow_Truck.transform.localPosition = new Vector3 (1878.034f,426.52f,2167.454f);
				tow_Truck.transform.localRotation = Quaternion.Euler(360f,451.4186f,0);
				
				tow_car[3].transform.localPosition = new Vector3 (1870.57f,427.66f,2167.7f);
				tow_car[3].transform.localRotation = Quaternion.Euler(0,630.3432f,0);
				// Setting transform.parent keeps the world pose just assigned, so the car then
				// moves with the truck. Level 6 below does the same.
				tow_car[3].transform.parent=tow_Truck.transform;
				
				animationCamera.transform.localPosition = new Vector3 (1876.89f,431.68f,2153.75f);
				animationCamera.transform.localRotation = Quaternion.Euler(356.7151f,362.6686f,0.0f);
				
				maincamera2.transform.localPosition = new Vector3 (1860.48f,430.19f,2167.54f);
				maincamera2.transform.localRotation = Quaternion.Euler(0.5159454f,449.3213f,-0.0231781f);

				}
				else if(GameManager.Instance.currentLevel==5)
				{

				tow_Truck.transform.localPosition = new Vector3 (1837f,426.3f,2631.59f);

				tow_Truck.transform.localRotation = Quaternion.Euler(0,1.912476f,0);

				tow_car[4].transform.localPosition = new Vector3 (1837.43f,429.8f,2623.8f);
				tow_car[4].transform.localRotation = Quaternion.Euler(0,182.4801f,0);

				animationCamera.transform.localPosition = new Vector3 (1852.9f,437.5f,2631.9f);
				animationCamera.transform.localRotation = Quaternion.Euler(371.8704f,-89.57759f,-0.6077576f);

				maincamera2.transform.localPosition = new Vector3 (1836.3f,434.3f,2608.1f);
				maincamera2.transform.localRotation = Quaternion.Euler(-0.9769287f,1.91275f,359.9674f);

				}
				else if(GameManager.Instance.currentLevel==6)
				{

				tow_car[5].transform.localPosition = new Vector3 (1932.12f,429.83f,2402.45f);
				tow_car[5].transform.localRotation = Quaternion.Euler(0,89.87781f,0);
				tow_car[5].transform.parent=tow_Truck.transform;

				maincamera2.transform.localPosition = new Vector3 (1941.82f,434.49f,2403.08f);
				maincamera2.transform.localRotation = Quaternion.Euler(375.0146f,-90.5591f,359.5381f);
		
				}

		}
	}

	public void startRotationMethod()
	{
		Debug.Log("Entered in start rotation method********");
	    startRotation2 = true;
	}

	public void stopRotationMethod()
	{
		Debug.Log("Entered in stop rotation method********");
      startRotation2 = false;
	}

	/// <summary>
	/// rotationMethod3 and rotationMethod4 each set one flag and clear the other, so the two are
	/// never both true after either call.
	/// </summary>
	public void rotationMethod3()
	{
		Debug.Log("Entered in rotation method 3********");
		startRotation3 = true;
		startRotation4 = false;
	}
	public void rotationMethod4()
	{
		Debug.Log("Entered in rotation method 4********");
		startRotation4 = true;
		startRotation3 = false;
	}

	/// <summary>
	/// Case 1 shows popup1 for 3 s. Case 2 waits 3 s, shows popup2 for 3 s and then calls gameOver.
	/// Case 3 shows popup6 for 3 s, and any other value does nothing.
	/// </summary>
	IEnumerator displayPopup(int i)
	{
		if (i == 1) 
		{
			popup1.SetActive (true);
			yield return new WaitForSeconds(3f);
			popup1.SetActive (false);
		} 
		else if (i == 2) 
		{
			yield return new WaitForSeconds(3f);
			popup2.SetActive (true);
			yield return new WaitForSeconds(3f);
			popup2.SetActive (false);
			gameOver();
		}
		else if (i == 3) 
		{
			popup6.SetActive(true);
			yield return new WaitForSeconds(3f);
			popup6.SetActive(false);
		}
	}

	public void deactiveCarControlls()
	{
		// Disables the controller, the button and the event trigger on buttons 1 and 4.
		// activeCarControlls is its exact inverse.
		buttons [1].GetComponent<RCCUIController> ().enabled = false;	
		buttons [1].GetComponent<Button> ().enabled = false;
		buttons [1].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = false; 
		buttons [4].GetComponent<RCCUIController> ().enabled = false; 
		buttons [4].GetComponent<Button> ().enabled = false; 
		buttons [4].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = false; 
	}

	public void activeCarControlls()
	{
		buttons [1].GetComponent<RCCUIController> ().enabled = true;	
		buttons [1].GetComponent<Button> ().enabled = true;
		buttons [1].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = true; 
		buttons [4].GetComponent<RCCUIController> ().enabled = true; 
		buttons [4].GetComponent<Button> ().enabled = true; 
		buttons [4].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = true; 
	}
	/// <summary>
	/// allLevelsArrayObj, DryPorts and tow_car hold each level at index level-1.
	/// Levels 2, 4 and 6 skip the drive-to-port step and go straight to state 2. Levels 4 and 6
	/// also mark the hook connected, because setDummyPositions parents their car to the truck.
	/// </summary>
	IEnumerator count_level_zero_method(int level)
	{
		if(GameManager.Instance.currentLevel == 2)
		{
			// Level 2 is already in the hook scene from Start, so it only brakes, shows popup5 and
			// moves to stage 2.
			speedZero = true;
			popup5.SetActive(true);
			countLevels=2;
		}
		else if(GameManager.Instance.currentLevel == 4)
		{
			
			collisionDetection.isConnected = true;
			tow_car[3].SetActive(true);
			
			setDummyPositions();
			countLevels=2;
		}
		else if(GameManager.Instance.currentLevel == 6)
		{
			collisionDetection.isConnected = true;
			tow_car[5].SetActive(true);
			
			setDummyPositions();
			countLevels=2;
		}
		else
		{
			allLevelsArrayObj[level-1].SetActive (true);
			DryPorts[level-1].SetActive(true);
			tow_car[level-1].SetActive(true);
			
			// Levels 1, 3 and 5 wait here until the port is detected. The flag is cleared as it is
			// used, so the same detection does not also end stage 2.
			if(PortDetection.PortDetected)
			{
				Debug.Log("**********************im in port****************"+countLevels);
				countLevels = 1;
				PortDetection.PortDetected = false;
			}
			yield return new WaitForSeconds(3.0f);
		}
	}
	
	IEnumerator count_level_one_method(int level)
	{
		// Stops the truck and hides the port markers. After 3 s, level 1 skips to the reward stage
		// while other levels enter the hook scene. countLevels changes only after that wait, so
		// this coroutine is started again every frame in the meantime, and each run makes the same
		// writes.
		speedZero=true;
		arrow.SetActive(false);
		allLevelsArrayObj[level-1].SetActive (false);
		DryPorts[level-1].SetActive(false);
		Debug.Log("***************level2count1******************");
		yield return new WaitForSeconds(3.0f);
		
		if (GameManager.Instance.currentLevel == 1) 
		{
			countLevels=3;
		}
		else
		{
			setDummyPositions();
			mainCamera.SetActive(false);
			animationCamera.SetActive(true);
			tow_hook_fbtn.SetActive(true);
			tow_hook_rbtn.SetActive(true);
			deactiveCarControlls();
			countLevels = 2;
			yield return new WaitForSeconds(3.0f);
		}
		
	}
	
	
	IEnumerator count_level_two_method(int level)
	{
		// Waits for the hook connection. After a 3-second wait the flag is cleared, and for levels
		// 2, 3 and 5 the sound and popup3 play once. The car is then parented to the truck,
		// truckChrome's BoxCollider replaces its MeshCollider, the hook and car colliders are
		// disabled, driving is returned and this level's tow stop and port appear.
		if (collisionDetection.isConnected) 
		{
			Debug.Log ("****car connected***********"+collisionDetection.isConnected);
			yield return new WaitForSeconds(3.0f);
			collisionDetection.isConnected = false;
			if(GameManager.Instance.currentLevel == 2 || GameManager.Instance.currentLevel == 3 || GameManager.Instance.currentLevel == 5)
			{
				if(connectedCounter==0)
				{
					connectedCounter = 1;
					GameObject.Find ("hooksound").GetComponent<AudioSource> ().Play ();
					popup5.SetActive(false);
					popup3.SetActive(true);
					yield return new WaitForSeconds(3f);
					popup3.SetActive(false);
				}
			}
			
			tow_hook_fbtn.SetActive(false);
			tow_hook_rbtn.SetActive(false);
			activeCarControlls();
			speedZero=false;
			tow_car[level-1].transform.parent=tow_Truck.transform;
			truckChrome.GetComponent<BoxCollider> ().enabled = true;
			truckChrome.GetComponent<MeshCollider> ().enabled = false;
			tow_hook.GetComponent<BoxCollider> ().enabled = false;
			tow_car[level-1].GetComponent<BoxCollider> ().enabled = false;
			startRotation = true;
			
			animationCamera.SetActive(false);
			maincamera2.SetActive(true);
			tow_stops[level-1].SetActive(true);
			tow_ports[level-1].SetActive(true);
			arrow.SetActive(true);
		}
		// A port detection during towing moves the sequence to the reward stage.
		if(PortDetection.PortDetected)
		{
			Debug.Log("**********************im in port2b****************"+countLevels);
			countLevels = 3;
			PortDetection.PortDetected = false;
		}
		
		yield return new WaitForSeconds(3.0f);
	}

	
	/// <summary>
	/// One step of the stage sequence, started by Update every frame. Level 1 first gates the
	/// tutorial until tutorialCounter reaches 10, then runs the same stages with a 2-coin step.
	/// Other levels dispatch on countLevels directly and pay 1 coin per step.
	/// </summary>
	IEnumerator tow_levels_method()
	{
		Debug.Log ("**********************im  in level2****************"+countLevels);
		if (GameManager.Instance.currentLevel == 1) 
		{
			Debug.Log("Entered in level:" + GameManager.Instance.currentLevel);
			#region level 1 Tutorial
			//Level one tutorial
			if(tutorialCounter==10){//---if tutorial completed
				// Runs only once: it resets the timer to 90 s, then shows popup4 for 5 s after a
				// 3-second delay.
				if(tow_time_counter==0)
				{
					tow_time_counter =1;
					arrow.SetActive(true);
					lapTime=90f;
					GameManager.Instance.timerTime = 90;
					yield return new WaitForSeconds(3.0f);
					popup4.SetActive(true);
					yield return new WaitForSeconds(5.0f);
					popup4.SetActive(false);
				}
				timerBar.SetActive(true);
				if(countLevels == 0)
				{
					StartCoroutine(count_level_zero_method(GameManager.Instance.currentLevel));
					Debug.Log("***************level2count0******************");
				}
				else if(countLevels == 1)
				{
					StartCoroutine(count_level_one_method(GameManager.Instance.currentLevel));
				}
				else if(countLevels == 2)
				{
					StartCoroutine(count_level_two_method(GameManager.Instance.currentLevel));
				}
				else if(countLevels == 3)
				{
					
					// Level-1 payout: it freezes the timer and adds 2 coins fifty times, 100 in
					// all, so 40 becomes 140. It then saves the balance and sets youWin 3 s later.
					if(loopCounter==0 && lapTime > 0)
					{
						loopCounter = 1;
						stopTime=true;
						speedZero=true;
						for(int i=0;i<50;i++)
						{
							GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
							coinsval += 2;
							coins.GetComponent<Text> ().text = coinsval.ToString ();
							GameObject.Find ("coinssound").GetComponent<AudioSource> ().Play ();
							yield return new WaitForSeconds(0.01f);
							Debug.Log ("******im in coins loopl2a*********");
						}
						GameObject.Find ("coinssound").GetComponent<AudioSource> ().Stop ();
						PlayerPrefs.SetInt ("stringToStoreCoins", coinsval);
						yield return new WaitForSeconds(3.0f);
						youWin = true;
					}
				}
			}
			
			// Shows the current step's label and enables the controller and button on entries 0 up
			// to tutorialCounter, with only the current entry's trigger enabled. It disables
			// everything above. With a counter of 2, entries 0 to 2 are enabled and 3 to 9 are
			// locked, so buttons and labels need at least ten entries.
			if (tutorialCounter < 10)
			{//---tutorial 
				//level one tut
				labels[tutorialCounter].SetActive(true);
				for(int i=0 ;i<=tutorialCounter ; i++)
				{
					Debug.Log("***********enabled button is:"+i);
					buttons[i].GetComponent<RCCUIController>().enabled = true;
					buttons[i].GetComponent<Button>().enabled = true;
					buttons[tutorialCounter].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = true; 
				}
				for (int i=tutorialCounter+1; i<10; i++) 
				{
					buttons[i].GetComponent<RCCUIController>().enabled = false;
					buttons[i].GetComponent<Button>().enabled = false;
					buttons[i].GetComponent<UnityEngine.EventSystems.EventTrigger> ().enabled = false; 
					Debug.Log("***********disabled button is:"+i);
				}
			}
			#endregion
			
		}
		else if(countLevels == 0)
			{
				StartCoroutine(count_level_zero_method(GameManager.Instance.currentLevel));
				Debug.Log("***************level2count0******************");
			}
			else if(countLevels == 1)
			{
				StartCoroutine(count_level_one_method(GameManager.Instance.currentLevel));
			}
			else if(countLevels == 2)
			{
				StartCoroutine(count_level_two_method(GameManager.Instance.currentLevel));
			}
			else if(countLevels == 3)
			{
				// The 3-second wait comes before the latch check, so runs started during the wait
				// also reach the check, and loopCounter lets only the first one pay. Fifty steps
				// of 1 coin add 50, so 120 becomes 170.
				speedZero=true;
				yield return new WaitForSeconds(3.0f);
				if(loopCounter==0 && lapTime > 0)
				{
					loopCounter = 1;
					stopTime=true;
					speedZero=true;
					for(int i=0;i<50;i++)
				        {
						    GameObject.Find ("FuelSound").GetComponent<AudioSource> ().Stop ();
						    coinsval +=1;
							coins.GetComponent<Text> ().text = coinsval.ToString ();
						    GameObject.Find ("coinssound").GetComponent<AudioSource> ().Play ();
						    yield return new WaitForSeconds(0.01f);
						    Debug.Log ("******im in coins loopl2a*********");
				        }
					    GameObject.Find ("coinssound").GetComponent<AudioSource> ().Stop ();
				        PlayerPrefs.SetInt ("stringToStoreCoins", coinsval);
						yield return new WaitForSeconds(3.0f);
						youWin = true;
				}
			}
		}
	}
