/*
 * Runs one level on the vehicle object. Start gathers sibling components and GetReady loads time,
 * track, vehicle and train in order before opening the driving panels. ParkingTrigger calls
 * enemyDown after each park, and levelEndStatus closes the level on a tip-over, code 1 or the last
 * park, saving progress and score. The static GameStart flag gates tipping checks, Escape, parking
 * and level end, and lastUI remembers the panel layout so Resume can rebuild it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CarGameplay : MonoBehaviour {
	[HideInInspector]public int currentlevel;
	public GameObject MainPlayer;
	int vehicleNum;
	public GameObject[] parkingArea;
	soundControll soundhandler;
	public GameObject EnemyTrain;
	int levelname;
	bool sceneLoaded;
	bool gameplayactive;
	/// <summary>
	/// Static so ParkingTrigger can read it; true only from startGamePlay until the first
	/// levelEndStatus call.
	/// </summary>
	public static bool GameStart;
	[HideInInspector]public float speed = 0f;
	public Text fps;
	bool carDown;
	int totalParked;
	public int clickCount = 0;
	int totalParkingArea;
	int ParkingAreaLeft;
	int totalCoin=0;
	Text level_txt;
	public GameObject tutorial;
	public bool _tutactive;
	UIHandler uiHandler;
	int[] panelNumbers;
	audioManager Audiomaneger;
	CameraSwitcher Cam;
	TrainSpeedControl _speed;
	ScoreManager SM;
	/// <summary>
	/// Gameplay layout last shown (0, 7 or 8), used by Resume to rebuild it after the pause panel
	/// replaced it.
	/// </summary>
	int lastUI;
	LoadTrain loadTrain;
	loadGameBg Loadgamebg;
	Tutorial _tut;
	AdController Ad;
	/// <summary>
	/// Penalty count; each one takes 50 points off the level score in ScoreManager.
	/// </summary>
	public int cutscore;
	int i;
	int k;
	/// <summary>
	/// Starting time per level: only row 0 is read, at column currentlevel - 1, so level 3 starts
	/// with 120 and levels must lie between 1 and 30.
	/// </summary>
	int[,] levelTimer = new int[,]{
		{115, 65, 120, 170, 130, 165, 340, 210, 360, 215, 170, 275, 260, 450, 410, 255, 285, 450, 485, 390, 50, 70, 120, 170, 130, 185, 320, 330, 170, 355},
		{115, 65, 120, 170, 130, 165, 340, 210, 360, 215, 170, 275, 260, 450, 410, 255, 285, 450, 485, 390, 50, 70, 120, 170, 130, 185, 320, 330, 170, 355},
		{115, 65, 120, 170, 130, 165, 340, 210, 360, 215, 170, 275, 260, 450, 410, 255, 285, 450, 485, 390, 50, 70, 120, 170, 130, 185, 320, 330, 170, 355},
		{115, 65, 120, 170, 130, 165, 340, 210, 360, 215, 170, 275, 260, 450, 410, 255, 285, 450, 485, 390, 50, 70, 120, 170, 130, 185, 320, 330, 170, 355},
		{115, 65, 120, 170, 130, 165, 340, 210, 360, 215, 170, 275, 260, 450, 410, 255, 285, 450, 485, 390, 50, 70, 120, 170, 130, 185, 320, 330, 170, 355}
	};
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;
		Ad = GetComponent (typeof(AdController))as AdController;
		createLevel ();
		
		soundhandler = (soundControll)FindObjectOfType (typeof(soundControll));
		soundhandler.sound_ ();
		_tut = (Tutorial)FindObjectOfType (typeof(Tutorial));
		Debug.Log ("tutorial" + _tutactive);
	}

	void Update () {
		if(!carDown&&GameStart)
		{
			// Euler z runs from 0 to 360, so the range 50 to 270 means a roll past 50 degrees one
			// way or past 90 the other: z = 260 (a roll of -100) ends the level with code 0, z =
			// 300 (-60) does not. carDown keeps it from firing twice.
			if(MainPlayer.transform.GetChild(0).transform.eulerAngles.z>50)
			{
				if(MainPlayer.transform.GetChild(0).transform.eulerAngles.z<270)
				{
					carDown=true;
					levelEndStatus(0);
				}

			}
		}

		// Escape works only once the scene has loaded and play has begun; UI panel 4 is the pause
		// panel, so Escape toggles pause.
		if (Input.GetKeyDown (KeyCode.Escape)&&sceneLoaded&&GameStart)
		{
			if(!uiHandler.UI[4].activeSelf)
			{
				Pause();
			}
			else
			{
				Resume();
			}

		}
		speed = (MainPlayer.transform.GetChild(0).gameObject.GetComponent<Rigidbody> ().velocity.magnitude) * 10;

	}

	void createLevel()
	{
		MainPlayer = this.gameObject;
		carDown = false;
		GameStart = false;
		Audiomaneger = GetComponent<audioManager> ();
		Loadgamebg = GetComponent<loadGameBg> ();
		uiHandler = GetComponent<UIHandler> ();
		loadTrain = GetComponent<LoadTrain> ();
		SM = GetComponent<ScoreManager> ();
		Cam = GetComponent<CameraSwitcher> ();
		GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("VolumeLevel");
		Audiomaneger.addSoundToScene ();
		panelNumbers = new int[]{6};
		uiHandler.panel (panelNumbers);
		uiHandler.gameControll (0);
		Cam.drivercam (0);
		StartCoroutine (GetReady ());

	}

	/// <summary>
	/// Makes the first three children of the vehicle kinematic so forces no longer move them; the
	/// vehicle needs at least three children.
	/// </summary>
	public void disableTrain()
	{
		for(int i=0;i<3;i++)
		{
			MainPlayer.transform.GetChild (i).gameObject.GetComponent<Rigidbody>().isKinematic=true;
		}
	}

	public void TrainBrake()
	{
	}
	/// <summary>
	/// Order matters: levelAndTime sets currentlevel and loadCarNumLevelNum sets vehicleNum before
	/// loadVehicle uses both. Escape stays blocked for 2 seconds, and play starts a second after
	/// that.
	/// </summary>
	IEnumerator GetReady()
	{
		levelAndTime ();
		Loadgamebg.loadTrack ();
		loadCarNumLevelNum ();
		loadVehicle ();
		loadTrain.LoadEnemyTrain();
		level_txt = GameObject.Find ("level_txt").GetComponent<Text> ();
		level_txt.text = "LEVEL : " + currentlevel;

		yield return new WaitForSeconds (2);
		sceneLoaded = true;
		yield return new WaitForSeconds (1);
		startGamePlay ();
		Ad.RequestInterstitial ();
	}

	/// <summary>
	/// Turns the selected car's saved completed-level count into the next level to unlock:
	/// Car2Level = 4 gives levelname 5. Cars outside 1 to 5 use LevelCompleted.
	/// </summary>
	public void loadCarNumLevelNum()
	{
		vehicleNum = PlayerPrefs.GetInt("car");
		if(vehicleNum==1)
		{
			levelname = PlayerPrefs.GetInt("Car1Level") + 1;
		}
		else if(vehicleNum==2)
		{
			levelname = PlayerPrefs.GetInt("Car2Level") + 1;
			
		}
		else if(vehicleNum==3)
		{
			levelname = PlayerPrefs.GetInt("Car3Level") + 1;
		}
		
		else if(vehicleNum==4)
		{
			levelname = PlayerPrefs.GetInt("Car4Level") + 1;
		}
		else if(vehicleNum==5)
		{
			levelname = PlayerPrefs.GetInt("Car5Level") + 1;
		}
		
		else
		{
			
			levelname = PlayerPrefs.GetInt("LevelCompleted")+1;
		}
	}

	void loadVehicle()
	{
		loadTrain.loadVehicle(vehicleNum-1,currentlevel-1);
		// The spot count is one less than the level's position list length, so 4 positions give 3
		// spots.
		ParkingAreaLeft=loadTrain.playerPostion[currentlevel-1].Length-1;
		totalParkingArea = ParkingAreaLeft;

		this.transform.parent = MainPlayer.transform;
		this.transform.localPosition = new Vector3 (0, 0, 0);
		this.transform.localRotation = Quaternion.identity;
		// Children are moved from the highest index down, so after child 2 and child 1 leave,
		// index 0 still points at the first child. Children 2 and 0 go under the vehicle body and
		// child 1 goes to the scene root.
		this.transform.GetChild (2).transform.parent = MainPlayer.transform.GetChild (0).transform;
		this.transform.GetChild (1).transform.parent = null ;
		this.transform.GetChild (0).transform.parent = MainPlayer.transform.GetChild (0).transform;
	}
	
	void levelAndTime()
	{
		currentlevel = PlayerPrefs.GetInt ("CurrentLevel");
		timer.timeLeft = levelTimer [0,currentlevel - 1];

		if(currentlevel!=1)
		{
			tutorial.SetActive(false);
			_tutactive=false;
		}
		else if(currentlevel==1)
		{
			tutorial.SetActive(true);
			_tutactive=true;
		}
		Debug.Log ("tutorial" + _tutactive);
	}

	public void startGamePlay()
	{
		panelNumbers = new int[]{0,8};
		uiHandler.panel (panelNumbers);
		lastUI = 8;
		uiHandler.gameControll (1);
		uiHandler.findGameObject ();
		uiHandler.updateStatus (currentlevel,totalParkingArea - totalParked);
		gameplayactive = true;
		GameStart = true;
	}

	public void enemyDown()

	{
		ParkingAreaLeft--;
		totalParked++;
		coinCollect ();
		Debug.Log (ParkingAreaLeft + " ParkingAreaLeft");
		// The last spot ends the level as a success and returns before parkingArea is indexed;
		// otherwise the next spot, at index totalParked, is shown and the shared parked flag is
		// cleared so another trigger can fire.
		if (ParkingAreaLeft == 0) 
		{
			levelEndStatus(2);
		}
		if (ParkingAreaLeft == 0)

		{
			return;
		}
		parkingArea [totalParked].SetActive (true);
		ParkingTrigger.parked = false;
	}

	public void coinCollect ()
	{
		// Each park adds 100 to the saved Coin balance; totalCoin keeps the level's running total.
		totalCoin+= 100;
		int coin = PlayerPrefs.GetInt("Coin") + 100;
		PlayerPrefs.SetInt("Coin", coin);
		uiHandler.updateStatus (currentlevel,totalParkingArea - totalParked);
		Debug.Log (totalCoin);
	}

	public IEnumerator deductcoin()
	{
		uiHandler.coin.SetActive (true);
		cutscore++;
		yield return new WaitForSeconds(1);
		uiHandler.coin.SetActive (false);
		Debug.Log (cutscore);
	}
	public void buttonHandler(UnityEngine.EventSystems.BaseEventData BED)
	{
		// The button name must contain an underscore; the part after the first underscore picks
		// the action, so Btn_Retry runs Retry.
		string evName = BED.selectedObject.name;
		string[] name = evName.Split ('_');
		Audiomaneger.buttonSoundSource.Play ();
		switch (name [1]) 
		{
		case "Next":
			// Every scene change first sets timeScale back to 1, because pausing sets it to 0.
			Time.timeScale = 1;
			PlayerPrefs.SetInt("CurrentLevel",currentlevel+1);
			Application.LoadLevel(Application.loadedLevelName);
			break;
		case "Retry":
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevelName);
			break;
		case "Level":
			Time.timeScale = 1;
			Application.LoadLevel("LevelSelection");
			break;
		case "Menu":
			Time.timeScale = 1;
			PlayerPrefs.SetInt("UINumber",0);
			Application.LoadLevel("MainMenu");
			break;
		case "Pause":

			Pause();
			break;
		case "CAM":
			plateformCamState(0);
			Cam.drivercam(0);
			// During the level-one tutorial, each CAM tap while pointer 0 is showing advances i:
			// tap 1 changes the message, tap 2 moves on to the time hint and pointer 1.
			if(currentlevel==1)
			{
				if(_tut.pointer[0].activeSelf==true)
				{
					i++;
					if(i==1)
					{
						_tut.msg.text =" Tap again to change view";
					}
					else if(i==2)
					{
						_tut.pointer[0].SetActive(false);
						_tut.msg.text = " Always check on Time";
						_tut.bttn.SetActive(true);
						_tut.pointer[1].SetActive(true);
					}
					else if(i==3)
					{
						Debug.Log(i);
						_tut.pointer[0].SetActive(false);
						_tut.pointer[7].SetActive(true);
						_tut.msg.text = "Tap to change track left or right where the green signal indicates";
					}
				}

			}



			break;
		case "Horn":
			Audiomaneger.hornSoundSource.Play();
			if(currentlevel==1)
			{
				if(_tut.pointer[6].activeSelf==true)
				{
					_tut.pointer[6].SetActive(false);
					_tut.msg_bar.SetActive(false);
				}
				
			}
			break;
		case "Resume":
			Resume();
			break;
			
		}
		
	}

	/// <summary>
	/// Level-one slider tutorial driven by k: the first move past 0.8 opens the whistle step and
	/// enables button 1; once k is 1, dropping below 0.5 ends the tutorial through deactivate.
	/// </summary>
	public void slidetut(UnityEngine.UI.Slider slide)
	{
		int level=PlayerPrefs.GetInt("CurrentLevel");
		if(level==1)
		{
			if(_tut.pointer[5].activeSelf==true||_tut.pointer[4].activeSelf==true)
			{
				if(slide.value>0.8&&k==0)
				{
					_tut.pointer[4].SetActive(false);
					_tut.msg.text = "Tap to blow whistle";
					_tut.pointer[6].SetActive(true);
					_tut.buttns[1].interactable = true;
					k++;
				}
				else if (slide.value<0.5f && k==1)
				{
					_tut.deactivate();
				}
			}
		}
	}
	public void Pause()
	{
		Debug.Log("Pause");
		// AdLoaded is cleared before the interstitial shows; panel 4 replaces the gameplay panels,
		// and timeScale 0 freezes physics and WaitForSeconds waits until Resume.
		RandomAd.AdLoaded = false;
		panelNumbers = new int[]{4};
		uiHandler.panel (panelNumbers);
		Ad.ShowInterstitial ();
		Time.timeScale = 0;
		soundhandler.muteSound ();
		if (_tutactive)
		{
			tutorial.SetActive (false);
			Debug.Log ("tutorial" + _tutactive);
		}
	}
	public void Resume()
	{
		Debug.Log (lastUI);
		Time.timeScale = 1;

		// Rebuilds the layout stored in lastUI: 7 gives panels 0, 7 and 8, 0 gives panel 0 alone
		// (new int[1] holds a single 0), and anything else gives panels 0 and 8.
		if (lastUI == 7)
		{
			panelNumbers = new int[]{ 0, 7, 8 };
			lastUI = 7;
		}
		else if (lastUI == 0) 
		{
			panelNumbers = new int[1];
			lastUI = 0;
		}
		else 
		{
			panelNumbers = new int[]{ 0, 8 };
			lastUI = 8;
		}
		uiHandler.panel (panelNumbers);	
		soundhandler.muteSound ();
		Ad.RequestInterstitial ();
		if (_tutactive)
		{
			tutorial.SetActive (true);
			Debug.Log ("tutorial" + _tutactive);
		}
	}
	/// <summary>
	/// Sets the gameplay panels and records them in lastUI: 0 toggles panel 7 against its current
	/// state, 1 leaves only panel 0 for the parking sequence, and 2 and 3 force panels 0, 7, 8 or
	/// 0, 8. Other values show the previous panelNumbers again.
	/// </summary>
	public void plateformCamState(int i)
	{
		if(i==0)
		{
			if(uiHandler.UI[7].activeSelf==true)
			{
				panelNumbers = new int[]{0,8};
				lastUI = 8;
			}
			else
			{
				panelNumbers = new int[]{0,7,8};
				lastUI = 7;
			}
		}
		else if(i==1)
		{
			panelNumbers = new int[1];
			lastUI = 0;
		}
		else if (i == 2)
		{
			panelNumbers = new int[]{ 0, 7, 8 };
			lastUI = 7;
		}
		else if (i == 3)
		{
			panelNumbers = new int[]{ 0, 8 };
			lastUI = 8;
		}
		uiHandler.panel (panelNumbers);
		Debug.Log (lastUI);
	}
	
	/// <summary>
	/// Ends the level only once, because later calls find GameStart false and return. Code 0 is a
	/// tip-over from Update, 2 means every spot is filled, and 1 shows panel 3.
	/// </summary>
	public void levelEndStatus(int i)
	{
		fps.text = GameStart.ToString();
		if (GameStart == false)
		{
			return;
		}
			
		if (gameplayactive)
		{
			disableTrain ();
			gameplayactive = false;
			GameStart = false;
		}
		if (tutorial.activeSelf)
		{
		tutorial.SetActive (false);
		}

		fps.text = Time.timeScale.ToString ();
		fps.text = " I1 : " + i.ToString ();
		if (i == 0) 
		{
			panelNumbers = new int[]{ 2 };	
			if (MainPlayer.GetComponentInParent<GateAnimation> () != null)
			{
				MainPlayer.GetComponentInParent<GateAnimation> ().enabled = false;
			}
			MainPlayer.GetComponentInParent<TrainCharactorAnimation> ().enabled = false;
			fps.text = " I2 : " + i.ToString ();
		} 
		else if (i == 1) 
		{
			fps.text = " I3 : " + i.ToString ();
			panelNumbers = new int[]{ 3 };	
		}
		else if(i==2)
		{
			fps.text = " I4 : " + i.ToString ();
			// Progress advances only when the level just won is this car's newest unlocked level
			// and below 30: with Car1Level 4, winning level 5 raises it to 5, while replaying
			// level 3 changes nothing.
			if(levelname==currentlevel&&currentlevel<30)
			{
				if(vehicleNum==1)
				{
					PlayerPrefs.SetInt("Car1Level",PlayerPrefs.GetInt("Car1Level")+1);
				}
				else if(vehicleNum==2)
				{
					PlayerPrefs.SetInt("Car2Level",PlayerPrefs.GetInt("Car2Level")+1);
				}
				else if(vehicleNum==3)
				{
					PlayerPrefs.SetInt("Car3Level",PlayerPrefs.GetInt("Car3Level")+1);
				}
				else if(vehicleNum==4)
				{
					PlayerPrefs.SetInt("Car4Level",PlayerPrefs.GetInt("Car4Level")+1);
				}
				else if(vehicleNum==5)
				{
					PlayerPrefs.SetInt("Car5Level",PlayerPrefs.GetInt("Car5Level")+1);
				}
				else
				{
					PlayerPrefs.SetInt("LevelCompleted",PlayerPrefs.GetInt("LevelCompleted")+1);
				}
				
			}
			if(currentlevel==30)
			{
				panelNumbers = new int[]{ 5 };
			}
			else
			{
				panelNumbers = new int[]{ 1 };
			}
		}
		fps.text = " I : " + i.ToString ();
		uiHandler.gameControll (0);
		uiHandler.panel (panelNumbers);	
		fps.text = " I 5: " + i.ToString ();
		Ad.ShowInterstitial ();
		// A win scores with the time bonus (state 1); codes 0 and 1 score without it (state 2).
		if(i==2)
		{
			SM.saveScore(1,totalParked,(int)timer.timeLeft,cutscore);
		}
		else if(i==0)
		{
			SM.saveScore(2,totalParked,(int)timer.timeLeft,cutscore);
		}
		else if(i==1)
		{
			SM.saveScore(2,totalParked,(int)timer.timeLeft,cutscore);
		}
	}

	public void AD1()
	{
		if (RandomAd.AdNumber == 0) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");
		}
		else if (RandomAd.AdNumber == 1) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.flightflypilotsimulator&hl=en");
		}
		else if (RandomAd.AdNumber == 2) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.flightflysim");
		}
		else if (RandomAd.AdNumber == 3) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.flightsimulator&hl=en");
		}
		else if (RandomAd.AdNumber == 4) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.forageharvestersimulator");
		}
		else if (RandomAd.AdNumber == 5) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.hillClimbdirttrucker");
		}
		else if (RandomAd.AdNumber == 6) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
		}
		else if (RandomAd.AdNumber == 7) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.trainsimulatordrive");
		}
	}
}
