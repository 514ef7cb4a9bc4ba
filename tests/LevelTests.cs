/*
 * A level from start to end: loading, parking, winning, time up, failing, penalties, pause and
 * the end buttons.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays a level outcome through Game's commands and checks panels, timer.timeLeft, texts
/// and saved prefs. A won level saves 1000 plus ten points per second left as TotalScore, and two
/// penalties take 100 off that.
/// </summary>
public class LevelTests {
	[Fact]
	public void ALevelLoadsThenOpensTheDrivingPanels () {
		// Car 2 shows Train1 and level 3 shows Track2, so these names count from 0. Panel 6 stays
		// until play begins, and level 3 starts with 120 seconds.
		Game.Load ("Gameplay", "CurrentLevel 3", "car 2");
		Game.Do ("wait 0.1");
		Assert.Equal ("6", Game.Panels ());
		Assert.Equal ("LEVEL : 3", Game.Text ("level_txt"));
		Assert.Equal (120, timer.timeLeft);
		Assert.True (Game.Shown ("Track2") && Game.Shown ("Train1") && Game.Shown ("EnemyTrain2") && Game.Shown ("Station0"));
		Assert.False (Game.Shown ("Train0") || Game.Shown ("Station1") || Game.Shown ("Tutorial"));
		Assert.Same (Game.Find ("Train1"), Game.Get<CarGameplay> ("Gameplay").MainPlayer);
		Assert.Equal (new Vector3 (0, 0, 150), Game.Find ("Station0").transform.position);
		// Three more seconds start play: panels 0 and 8 show, three spots are left to park and a
		// failed ad request is logged.
		string log = Game.Log ("wait 3");
		Assert.Equal ("0 8", Game.Panels ());
		Assert.Equal (" 3", Game.Text ("parking_txt"));
		Assert.Contains ("No ad network is reachable", log);
	}

	[Fact]
	public void StoppingInASpotPlaysTheParkingSequence () {
		Game.Drive (2);
		// Touching Spot0 while moving, then stopping after leaving it, earns nothing; the spot
		// counts only when the stopped train touches it.
		Game.Do ("slide SpeedSlider 0.5", "wait 0.1", "touch Spot0 Engine", "wait 1", "leave Spot0 Engine", "slide SpeedSlider 0", "wait 1");
		Assert.True (Game.Shown ("Spot0"));
		Assert.Equal (0, Game.Pref ("Coin"));
		// At 0.1 seconds the spot camera and passengers are on and the doors hidden. The doors
		// show by 3.1, and by 5.1 the train is back under DriverCamera1 with 100 coins and the
		// next station shown.
		Game.Do ("touch Spot0 Engine", "wait 0.1");
		Assert.False (Game.Shown ("Doors"));
		Assert.True (Game.Shown ("Passengers") && Game.Get<Camera> ("SpotCamera0").enabled);
		Assert.False (Game.Get<Camera> ("DriverCamera0").enabled || Game.Get<Camera> ("DriverCamera1").enabled);
		Assert.Equal ("0", Game.Panels ());
		Game.Do ("wait 3");
		Assert.True (Game.Shown ("Doors"));
		Game.Do ("wait 2");
		Assert.Equal (100, Game.Pref ("Coin"));
		Assert.False (Game.Shown ("Passengers") || Game.Shown ("Spot0") || Game.Get<Camera> ("SpotCamera0").enabled);
		Assert.True (Game.Shown ("Station1") && Game.Get<Camera> ("DriverCamera1").enabled);
		Assert.Equal (" 1", Game.Text ("parking_txt"));
		Assert.Equal ("0 7 8", Game.Panels ());
		Game.Do ("wait 1");
		Assert.Equal (90, Game.Find ("Stopper0").transform.eulerAngles.y, 2);
		Game.Do ("touch Spot1 Engine", "wait 5.1");
		Assert.Equal (200, Game.Pref ("Coin"));
	}

	[Fact]
	public void TheLastSpotWinsTheLevelOnce () {
		Game.Drive (4, "Car1Level 3");
		Game.Do ("touch Spot0 Engine", "wait 5.1");
		Assert.Equal ("1", Game.Panels ());
		Assert.Equal (4, Game.Pref ("Car1Level"));
		// The expected score uses the seconds left at the win: with 50 left it is 1000 + 500 =
		// 1500.
		int left = (int)timer.timeLeft;
		Assert.Equal (1000 + left * 10, Game.Pref ("TotalScore"));
		Assert.Equal ("Time : " + left, Game.Text ("score_txt"));
		Game.Do ("wait 2");
		Assert.Equal ("Score : " + (1000 + left * 10), Game.Text ("score_txt"));
		Game.Do ("hit Engine EnemyCar", "wait 0.1");
		Assert.Equal ("1", Game.Panels ());
		Assert.Equal (1000 + left * 10, Game.Pref ("TotalScore"));
	}

	[Fact]
	public void ProgressAdvancesOnlyForTheCarsNewestLevelBelowThirty () {
		// With no car setting Train0 is used, and winning level 4 raises LevelCompleted from 3 to
		// 4. Car 2 replaying level 4 keeps Car2Level at 5.
		Game.Load ("Gameplay", "CurrentLevel 4", "LevelCompleted 3");
		Game.Do ("wait 3.1", "touch Spot0 Engine", "wait 5.1");
		Assert.True (Game.Shown ("Train0"));
		Assert.Equal (4, Game.Pref ("LevelCompleted"));
		Game.Load ("Gameplay", "CurrentLevel 4", "car 2", "Car2Level 5");
		Game.Do ("wait 3.1", "touch Spot0 Engine", "wait 5.1");
		Assert.Equal ("1", Game.Panels ());
		Assert.Equal (5, Game.Pref ("Car2Level"));
		// Level 30 takes three spots, ends on panel 5 rather than 1 and leaves Car1Level at 29.
		Game.Drive (30, "Car1Level 29");
		Game.Do ("touch Spot0 Engine", "wait 5.1", "touch Spot1 Engine", "wait 5.1", "touch Spot2 Engine", "wait 5.1");
		Assert.Equal ("5", Game.Panels ());
		Assert.Equal (29, Game.Pref ("Car1Level"));
	}

	[Fact]
	public void TimeRunsDownOnlyInPlayAndRunsOutWithoutBonus () {
		Game.Load ("Gameplay", "car 1", "CurrentLevel 2");
		// The clock holds at 65 during the lead-in and again while paused.
		Game.Do ("wait 2.9");
		Assert.Equal (65, timer.timeLeft);
		Game.Do ("wait 0.2", "touch Spot0 Engine", "wait 5.1", "key Escape", "wait 0.1");
		float left = timer.timeLeft;
		Game.Do ("wait 2");
		Assert.Equal (left, timer.timeLeft);
		// Sixty seconds after resuming, time runs out: panel 3 shows and the score is 1000, with
		// no time bonus.
		Game.Do ("key Escape", "wait 60");
		Assert.Equal ("3", Game.Panels ());
		Assert.Equal (" 0", Game.Text ("timer_txt"));
		Assert.Equal (1000, Game.Pref ("TotalScore"));
	}

	[Fact]
	public void TippingOverOrCrashingFailsTheLevel () {
		Game.Drive (2);
		// A tilt of 300 degrees keeps play going; 260 fails the level and makes the engine's
		// Rigidbody kinematic.
		Game.Do ("tilt Engine 300", "wait 0.1");
		Assert.Equal ("0 8", Game.Panels ());
		Game.Do ("tilt Engine 260", "wait 0.1");
		Assert.Equal ("2", Game.Panels ());
		Assert.True (Game.Get<Rigidbody> ("Engine").isKinematic);
		Game.Drive (2);
		string log = Game.Log ("hit Engine EnemyCar", "wait 0.1");
		Assert.Contains ("Vibrate", log);
		Assert.False (Game.Get<PathFollow> ("EnemyTrain1").enabled);
		Assert.Equal ("2", Game.Panels ());
	}

	[Fact]
	public void EachPenaltyShowsTheCoinAndCostsFiftyPoints () {
		Game.Drive (4);
		// The coin icon shows for about a second, on at 0.5 and off by 1.1; two penalties take 100
		// off the win score.
		Game.Do ("touch Sensor EnemyCar", "wait 0.5");
		Assert.True (Game.Shown ("CoinIcon"));
		Game.Do ("wait 0.6");
		Assert.False (Game.Shown ("CoinIcon"));
		Game.Do ("touch Sensor EnemyCar", "touch Spot0 Engine", "wait 5.1");
		Assert.Equal (1000 + (int)timer.timeLeft * 10 - 100, Game.Pref ("TotalScore"));
	}

	[Fact]
	public void PauseFreezesTheLevelAndResumeRestoresIt () {
		Game.Load ("Gameplay", "car 1", "CurrentLevel 2");
		// Escape during the loading panel does nothing. After play begins it pauses, with panel 4,
		// time scale 0 and muted sound.
		Game.Do ("wait 1", "key Escape", "wait 0.1");
		Assert.Equal ("6", Game.Panels ());
		Game.Do ("wait 2", "tap Btn_CAM", "key Escape", "wait 0.1");
		Assert.Equal ("4", Game.Panels ());
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause && RandomAd.AdLoaded);
		// Resuming restores the panels shown before the pause. After a second camera tap hides
		// panel 7, Btn_Resume gives 0 8.
		Game.Do ("key Escape", "wait 0.02");
		Assert.Equal ("0 7 8", Game.Panels ());
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Game.Do ("tap Btn_CAM", "tap Btn_Pause");
		Assert.Equal ("4", Game.Panels ());
		Game.Do ("tap Btn_Resume");
		Assert.Equal ("0 8", Game.Panels ());
	}

	[Fact]
	public void EndButtonsLoadTheNextLevelRetryOrLeave () {
		Game.Drive (4);
		Game.Do ("touch Spot0 Engine", "wait 5.1", "tap Btn_Next", "wait 0.1");
		Assert.Equal (5, Game.Pref ("CurrentLevel"));
		Assert.Equal ("LEVEL : 5", Game.Text ("level_txt"));
		Game.Do ("wait 3", "tilt Engine 260", "wait 0.1", "tap Btn_Retry", "wait 0.1");
		Assert.Equal ("6", Game.Panels ());
		Assert.Equal (5, Game.Pref ("CurrentLevel"));
		Game.Do ("wait 3", "tilt Engine 260", "wait 0.1");
		// LevelSelection is not in Scenes, so the stub only logs that it couldn't be loaded.
		Assert.Contains ("'LevelSelection' couldn't be loaded", Game.Log ("tap Btn_Level"));
		Game.Drive (2);
		Game.Do ("key Escape", "wait 0.1", "tap Btn_Menu");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, Game.Pref ("UINumber"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
