/*
 * The two scenes, built in code as the scene files would hold them: objects, components, the
 * fields set in the inspector and the button wiring. Art and sounds are blank placeholders.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Maps each scene name to the method that builds it. Program calls this before loading
	/// MainMenu.
	/// </summary>
	public static void Register () {
		Player.Scenes ["MainMenu"] = MainMenu;
		Player.Scenes ["Gameplay"] = Gameplay;
	}

	/// <summary>
	/// The parent is set before SetActive, so an object made inactive, or placed under an inactive
	/// parent, stays out of the active hierarchy.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.SetActive (active);
		return go;
	}

	static T Add<T> (string name, Transform parent = null, bool active = true) where T : Component, new() {
		return Make (name, parent, active).AddComponent<T> ();
	}

	static Button Btn (string name, Transform parent, UnityAction click) {
		Button button = Add<Button> (name, parent);
		button.onClick.AddListener (click);
		return button;
	}

	/// <summary>
	/// Names get the index appended: Many("Canvas", 4, ...) makes Canvas0 to Canvas3. Commands
	/// finds objects by these names.
	/// </summary>
	static GameObject[] Many (string name, int count, Transform parent, bool active = true) {
		GameObject[] items = new GameObject[count];
		for (int i = 0; i < count; i++) {
			items [i] = Make (name + i, parent, active);
		}
		return items;
	}

	static void MainMenu () {
		Flying_Camera fly = Add<Flying_Camera> ("MenuCamera");
		// All four canvases start hidden, and the Move actions below show and hide them.
		fly.allcanvas = Many ("Canvas", 4, null, false);
		fly.alltarget = Array.ConvertAll (Many ("Mount", 5, null), mount => mount.transform);
		for (int i = 0; i < 5; i++) {
			// Mount i sits at x = 10 × i, so Mount3 is at (30, 5, -10).
			fly.alltarget [i].position = new Vector3 (10 * i, 5, -10);
		}
		GameManager manager = Add<GameManager> ("GameManager");
		manager.flyingCamera = fly;
		Transform[] canvas = Array.ConvertAll (fly.allcanvas, c => c.transform);
		// Returns an action that moves the camera to mount `to`, hides canvas `from`, shows canvas
		// `to` and records `to` as the menu number. The mount and the canvas share one index.
		UnityAction Move (int from, int to) => () => {
			fly.setMount (fly.alltarget [to]);
			fly.deactivate (fly.allcanvas [from]);
			fly.activate (fly.allcanvas [to]);
			manager.setMenuNumber (to);
		};
		// Play leads from canvas 0 to canvas 1. Canvas 2 gets no buttons here, and canvas 3 holds
		// the quit question.
		Btn ("Play", canvas [0], Move (0, 1));
		Btn ("Yes", canvas [3], manager.Quit_app);
		Btn ("No", canvas [3], manager.warning_cancel);

		CarSelection cars = canvas [1].gameObject.AddComponent<CarSelection> ();
		cars.ButtonSound = cars.gameObject.AddComponent<AudioSource> ();
		cars.TotalCoin = Add<Text> ("coin_txt", canvas [1]);
		// The insufficient text sits under a hidden popup, so it stays inactive in the hierarchy
		// until the popup is shown.
		cars.insufficient = Add<Text> ("insufficient_txt", Make ("InsufficientPopup", canvas [1], false).transform);
		cars.lockIcon = new[] { Add<Image> ("Lock", canvas [1]) };
		cars.CostText = new[] { Add<Text> ("price_txt", Make ("Price", canvas [1]).transform).gameObject };
		cars.BuyText = new[] { Add<Text> ("buy_txt", Make ("BuyLabel", canvas [1]).transform).gameObject };
		cars.storePanel = Make ("Store", canvas [1], false);
		cars.specs = Array.ConvertAll (Many ("Spec", 4, canvas [1]), spec => spec.AddComponent<Image> ());
		cars.CarSetOne = Many ("CarSetOne", 5, canvas [1]);
		cars.CarSetTwo = Many ("CarSetTwo", 5, canvas [1]);
		cars.CarSetThree = Many ("CarSetThree", 5, canvas [1]);
		cars.CarSetFour = Many ("CarSetFour", 5, canvas [1]);
		cars.buy = Btn ("Buy", canvas [1], cars.Buy_bttn);
		cars.drive = Btn ("Drive", canvas [1], cars.Drive_bttn);
		Btn ("Prev", canvas [1], cars.left_bttn);
		Btn ("Next", canvas [1], cars.right_bttn);
		// Copies i into bus so each closure keeps its own number, 1 to 5. Capturing the loop
		// variable would give every button its final value, 6.
		for (int i = 1; i <= 5; i++) {
			int bus = i;
			Btn ("Bus" + i, canvas [1], () => cars.busselection (bus));
		}
		// Back gets two listeners, which run in the order they were added: first Back_bttn, then
		// the move back from canvas 1 to canvas 0.
		Btn ("Back", canvas [1], cars.Back_bttn).onClick.AddListener (Move (1, 0));

		MainMenuTrainSpeed speed = Add<MainMenuTrainSpeed> ("MenuTrainSpeed");
		speed.Slider = 1;
		speed.engineSound = new AudioClip ();
		GameObject train = Make ("MenuTrain");
		// removeTag reads the x position of MenuTrainSpeed as the speed for the menu train's
		// bodies.
		train.AddComponent<removeTag> ().speedObject = speed.transform;
		Add<WheelRotation> ("MenuWheel", train.transform);
	}

	static void Gameplay () {
		Transform canvas = Make ("Canvas").transform;
		// Panel roles follow from the wiring below: 0 holds the timer and parking texts; 1, 2, 3
		// and 5 hold Retry, Level and Menu, with Next on 1 only; 4 is the pause panel with the
		// house ad; 6 shows the level; 7 holds the track buttons; 8 holds the driving controls.
		GameObject[] panels = Many ("Panel", 9, canvas, false);
		GameObject game = Make ("Gameplay");
		CarGameplay play = game.AddComponent<CarGameplay> ();
		game.AddComponent<AdController> ().adUnitId = "gameplay-interstitial";
		audioManager sounds = game.AddComponent<audioManager> ();
		sounds.hornSound = new AudioClip ();
		sounds.buttonSound = new AudioClip ();
		loadGameBg background = game.AddComponent<loadGameBg> ();
		UIHandler ui = game.AddComponent<UIHandler> ();
		LoadTrain trains = game.AddComponent<LoadTrain> ();
		game.AddComponent<ScoreManager> ();
		CameraSwitcher cameras = game.AddComponent<CameraSwitcher> ();
		TrackChanger changer = game.AddComponent<TrackChanger> ();
		game.AddComponent<AudioSource> ();
		Camera driver = Add<Camera> ("DriverCamera0", game.transform);
		// The chase camera is not in GameCamera, so CameraSwitcher never turns it on or off.
		SmoothFollowCSharp chase = Add<SmoothFollowCSharp> ("ChaseCamera", game.transform);
		chase.gameObject.AddComponent<Camera> ();
		chase.target = game.transform;
		Camera otherDriver = Add<Camera> ("DriverCamera1", game.transform);
		driver.gameObject.AddComponent<AudioListener> ();
		// Chained assignment: the listener is disabled first, and its false then disables the
		// camera too, so only DriverCamera0 starts on.
		otherDriver.enabled = otherDriver.gameObject.AddComponent<AudioListener> ().enabled = false;
		cameras.GameCamera = new[] { driver, otherDriver };

		ui.UI = panels;
		ui.vehicleControll = new GameObject[0];
		ui.coin = Make ("CoinIcon", canvas, false);
		Add<Text> ("speed_txt", canvas);
		Add<Text> ("score_txt", canvas);
		play.fps = Add<Text> ("fps_txt", canvas);
		// The timer looks up the Text on its own object when it starts, so both components share
		// timer_txt.
		Add<timer> ("timer_txt", panels [0].transform).gameObject.AddComponent<Text> ();
		Add<Text> ("parking_txt", panels [0].transform);
		Add<Text> ("level_txt", panels [6].transform);
		// Forwards each click to buttonHandler, with the button's own object as selectedObject.
		Button Control (string name, int panel) {
			Button button = Add<Button> (name, panels [panel].transform);
			button.onClick.AddListener (() => play.buttonHandler (new BaseEventData { selectedObject = button.gameObject }));
			return button;
		}
		foreach (int panel in new[] { 1, 2, 3, 5 }) {
			if (panel == 1) {
				Control ("Btn_Next", panel);
			}
			Control ("Btn_Retry", panel);
			Control ("Btn_Level", panel);
			Control ("Btn_Menu", panel);
		}
		Control ("Btn_Resume", 4);
		Control ("Btn_Menu", 4);
		RandomAd houseAd = Add<RandomAd> ("HouseAd", panels [4].transform);
		// Eight sprites, since RandomAd picks an index in 0 to ads.Length - 1.
		houseAd.ads = new Sprite[8];
		for (int i = 0; i < 8; i++) {
			houseAd.ads [i] = new Sprite ();
		}
		houseAd.gameObject.AddComponent<Image> ();
		houseAd.gameObject.AddComponent<Button> ().onClick.AddListener (play.AD1);
		Button left = Btn ("TrackLeft", panels [7].transform, changer.ShiftTrackLeft);
		Button right = Btn ("TrackRight", panels [7].transform, changer.right);
		Slider slider = Add<Slider> ("SpeedSlider", panels [8].transform);
		// The new value is ignored; the handler receives the slider itself.
		slider.onValueChanged.AddListener (value => play.slidetut (slider));
		Control ("Btn_Pause", 8);
		// The camera and horn buttons are kept for the tutorial list at the end.
		Button cameraButton = Control ("Btn_CAM", 8);
		Button horn = Control ("Btn_Horn", 8);
		TrainSpeedControl speed = Add<TrainSpeedControl> ("SpeedControl");
		speed.SpeedSlider = slider.gameObject;
		speed.engineSound = new AudioClip ();

		// Three hidden stations. LoadTrain moves them to the level's spots and shows Station0.
		play.parkingArea = Many ("Station", 3, null, false);
		foreach (GameObject station in play.parkingArea) {
			// Substring(7) drops "Station", so Station2 yields "2" and its children are named
			// Stopper2, SpotCamera2, Spot2 and Marker2.
			string n = station.name.Substring (7);
			Add<ParkingStoper> ("Stopper" + n, station.transform);
			Camera spotCamera = Add<Camera> ("SpotCamera" + n, station.transform);
			spotCamera.enabled = spotCamera.gameObject.AddComponent<AudioListener> ().enabled = false;
			GameObject spot = Add<ParkingTrigger> ("Spot" + n, station.transform).gameObject;
			spot.AddComponent<BoxCollider> ();
			spot.AddComponent<Renderer> ();
			Make ("Marker" + n, spot.transform);
		}
		// All five trains start hidden until LoadTrain shows the chosen one.
		trains.vehicles = Many ("Train", 5, null, false);
		for (int i = 0; i < 5; i++) {
			GameObject vehicle = trains.vehicles [i];
			vehicle.AddComponent<removeTag> ().speedObject = speed.transform;
			GameObject engine = Make ("Engine", vehicle.transform);
			// Engine, EngineBody, Coach1 and Coach2 hold the four Rigidbodies that removeTag
			// drives, and only Engine carries the Player tag.
			engine.tag = "Player";
			engine.AddComponent<Rigidbody> ();
			engine.AddComponent<BoxCollider> ();
			engine.AddComponent<TrainCollsion> ();
			Add<Rigidbody> ("EngineBody", engine.transform);
			Add<WheelRotation> ("Wheel", engine.transform);
			Add<Rigidbody> ("Coach1", vehicle.transform);
			Add<Rigidbody> ("Coach2", vehicle.transform);
			Add<coindeduct> ("Sensor", vehicle.transform).gameObject.AddComponent<BoxCollider> ();
			vehicle.AddComponent<TrainCharactorAnimation> ().passengers = new[] { Make ("Passengers", engine.transform, false) };
			// Only trains 0, 2 and 4 get doors.
			if (i % 2 == 0) {
				vehicle.AddComponent<GateAnimation> ().closedDoors = new[] { Make ("Doors", engine.transform) };
			}
		}
		// There are thirty tracks and thirty enemy trains, one per level, indexed by the level
		// less one.
		background.track = Many ("Track", 30, null, false);
		trains.enemyTrain = Many ("EnemyTrain", 30, null, false);
		Transform[] path = { Make ("PathStart").transform, Make ("PathEnd").transform };
		path [0].position = new Vector3 (50, 0, 100);
		path [1].position = new Vector3 (50, 0, 150);
		// Every enemy train shares the same two-point path and starts at its first point. At speed
		// 10, each 50-unit leg takes 5 seconds.
		foreach (GameObject enemy in trains.enemyTrain) {
			enemy.transform.position = path [0].position;
			PathFollow follow = enemy.AddComponent<PathFollow> ();
			follow.points = path;
			follow.speed = 10;
			GameObject enemyCar = Make ("EnemyCar", enemy.transform);
			enemyCar.tag = "Collision";
			enemyCar.AddComponent<BoxCollider> ();
			Add<enemyTrainWheelRotation> ("EnemyWheel", enemy.transform);
		}
		TrackJunction junction = Add<TrackJunction> ("Junction");
		junction.gameObject.tag = "D";
		junction.left = Make ("LeftBranch", junction.transform);
		// The left branch starts shown and the right one hidden, the same state ChangeTrack(1)
		// gives.
		junction.right = Make ("RightBranch", junction.transform, false);
		redLight crossing = Add<redLight> ("Crossing");
		crossing.gameObject.tag = "Enemy";
		crossing.gameObject.AddComponent<BoxCollider> ();
		Make ("Barrier", crossing.transform, false);
		// The lamp starts hidden, and each blink toggles it.
		crossing.lamp = Make ("Lamp", crossing.transform, false);
		GameObject trigger = Make ("TutorialTrigger");
		trigger.tag = "Trigger";
		trigger.AddComponent<BoxCollider> ();
		lookAt signal = Add<lookAt> ("Signal");
		signal.obj = Make ("SignalPost").transform;
		signal.obj.position = new Vector3 (10, 0, 10);
		Add<soundControll> ("SoundControl");

		Tutorial tutorial = Add<Tutorial> ("Tutorial");
		play.tutorial = tutorial.gameObject;
		tutorial.pointer = Many ("Pointer", 8, tutorial.transform, false);
		tutorial.msg_bar = Make ("MessageBar", tutorial.transform, false);
		tutorial.msg = Add<Text> ("msg_txt", tutorial.msg_bar.transform);
		tutorial.bttn = Btn ("TutorialNext", tutorial.transform, tutorial.next).gameObject;
		// The tutorial's next button exists from the start but stays hidden.
		tutorial.bttn.SetActive (false);
		// The order is camera, horn, left track, right track.
		tutorial.buttns = new[] { cameraButton, horn, left, right };
		tutorial.slider = slider;
	}
}
