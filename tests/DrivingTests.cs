/*
 * Driving a level: speed, cameras and horn, track junctions, level crossings, the level-one
 * tutorial, the ads, enemy trains, follow cameras and the sound setting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a level through Game.Load or through Game.Drive, which waits 3.1 seconds for
/// play. It then sends typed commands and checks components, shown objects, printed output and
/// Panels, the name suffixes of the shown UIHandler panels ("0 7 8" means the panels ending in 0, 7
/// and 8).
/// </summary>
public class DrivingTests {
	[Fact]
	public void TheSliderSetsTheTrainsSpeed () {
		Game.Drive (2);
		Game.Do ("slide SpeedSlider 0.5", "wait 0.1");
		Assert.Equal (new Vector3 (0, 0, 5), Game.Get<Rigidbody> ("EngineBody").velocity);
		Assert.Equal (" 50", Game.Text ("speed_txt"));
		// A speed of 5 gives pitch 5/21, about 0.238.
		Assert.Equal (5f / 21, Game.Get<AudioSource> ("SpeedControl").pitch, 4);
		Assert.Equal (60, Game.Find ("Wheel").transform.eulerAngles.x, 2);
		Game.Do ("slide SpeedSlider 0.019", "wait 0.04");
		Assert.Equal (Vector3.zero, Game.Get<Rigidbody> ("Engine").velocity);
	}

	[Fact]
	public void CameraButtonSwitchesDriverCamerasAndHornSounds () {
		Game.Drive (2);
		Game.Do ("tap Btn_CAM");
		Assert.True (Game.Get<Camera> ("DriverCamera0").enabled && Game.Get<AudioListener> ("DriverCamera0").enabled);
		Assert.False (Game.Get<Camera> ("DriverCamera1").enabled);
		Assert.Equal ("0 7 8", Game.Panels ());
		Game.Do ("tap Btn_CAM");
		Assert.True (Game.Get<Camera> ("DriverCamera1").enabled);
		Assert.Equal ("0 8", Game.Panels ());
		Game.Do ("tap Btn_Horn");
		Assert.True (Game.Get<audioManager> ("Gameplay").hornSoundSource.isPlaying);
	}

	[Fact]
	public void TrackButtonsSwitchTheNearestJunction () {
		Game.Drive (2);
		Game.Do ("tap Btn_CAM", "tap TrackRight");
		Assert.True (Game.Shown ("RightBranch"));
		Assert.False (Game.Shown ("LeftBranch"));
		Game.Do ("tap TrackLeft");
		Assert.True (Game.Shown ("LeftBranch"));
		Assert.False (Game.Shown ("RightBranch"));
	}

	[Fact]
	public void ALevelCrossingLowersItsBarrierAndBlinksUntilLeft () {
		Game.Drive (2);
		GameObject crossing = Game.Find ("Crossing");
		// The lamp is lit 0.02 seconds after entering and dark at 0.52, so it blinks. Leaving
		// destroys the crossing, so the saved reference then tests false.
		Game.Do ("touch Engine Crossing", "wait 0.02");
		Assert.True (Game.Shown ("Barrier") && Game.Shown ("Lamp"));
		Game.Do ("wait 0.5");
		Assert.False (Game.Shown ("Lamp"));
		Game.Do ("leave Engine Crossing");
		Assert.False (crossing);
	}

	[Fact]
	public void TheLevelOneTutorialUnlocksTheControlsStepByStep () {
		Game.Load ("Gameplay", "car 1", "CurrentLevel 1");
		// At 3.7 seconds every tutorial button and the slider are still locked; by 3.9 the first
		// pointer and button 0 are on.
		Game.Do ("wait 3.7");
		Tutorial tutorial = Game.Get<Tutorial> ("Tutorial");
		Assert.All (tutorial.buttns, button => Assert.False (button.interactable));
		Assert.False (tutorial.slider.interactable || tutorial.pointer [0].activeSelf);
		Game.Do ("wait 0.2");
		Assert.True (tutorial.pointer [0].activeSelf && tutorial.buttns [0].interactable);
		// Two camera taps and three Next taps reach pointer 4 and unlock the slider; a speed of
		// 0.9 then reaches pointer 6 and unlocks button 1.
		Game.Do ("tap Btn_CAM", "tap Btn_CAM", "tap TutorialNext", "tap TutorialNext", "tap TutorialNext");
		Assert.True (tutorial.pointer [4].activeSelf && tutorial.slider.interactable);
		Game.Do ("slide SpeedSlider 0.9");
		Assert.True (tutorial.pointer [6].activeSelf && tutorial.buttns [1].interactable);
		Game.Do ("tap Btn_Horn");
		Assert.False (tutorial.msg_bar.activeSelf);
		// The trigger opens a second part with buttons 2 and 3; a left switch reaches pointer 5,
		// and the last slide ends the tutorial.
		Game.Do ("touch Engine TutorialTrigger");
		Assert.True (tutorial.pointer [0].activeSelf && tutorial.buttns [2].interactable && tutorial.buttns [3].interactable);
		Game.Do ("tap Btn_CAM", "tap TrackLeft");
		Assert.True (tutorial.pointer [5].activeSelf);
		Game.Do ("slide SpeedSlider 0.3");
		Assert.False (Game.Shown ("Tutorial") || Game.Get<CarGameplay> ("Gameplay")._tutactive);
	}

	[Fact]
	public void TheHouseAdPicksAGameAndOpensItsPage () {
		Game.Drive (2);
		Game.Do ("key Escape", "wait 0.1");
		Assert.InRange (RandomAd.AdNumber, 0, 7);
		Assert.Same (Game.Get<RandomAd> ("HouseAd").ads [RandomAd.AdNumber], Game.Get<Image> ("HouseAd").sprite);
		// The stub's OpenURL only prints the address, so the log shows which page was opened.
		Assert.Contains ("Open URL: https://", Game.Log ("tap HouseAd"));
	}

	[Fact]
	public void AFailedInterstitialIsLoggedAndNothingShown () {
		Game.Load ("Gameplay", "car 1", "CurrentLevel 2");
		// This uses the same start and Escape as the house-ad test, but here the log must report
		// the unreachable network and contain no "shown".
		string log = Game.Log ("wait 3.1", "key Escape", "wait 0.1");
		Assert.Contains ("No ad network is reachable", log);
		Assert.DoesNotContain ("shown", log);
	}

	[Fact]
	public void EnemyTrainsFollowTheirPathAndTurnTheirWheels () {
		Game.Load ("Gameplay", "car 1", "CurrentLevel 2");
		Game.Do ("wait 0.04");
		Assert.Equal (40, Game.Find ("EnemyWheel").transform.eulerAngles.x, 2);
		Transform enemy = Game.Find ("EnemyTrain1").transform;
		// The ranges 109 to 111 and 139 to 141 put the enemy about 30 units further in 5 seconds,
		// about 6 per second.
		Game.Do ("wait 1");
		Assert.InRange (enemy.position.z, 109, 111);
		Game.Do ("wait 5");
		Assert.InRange (enemy.position.z, 139, 141);
	}

	[Fact]
	public void CamerasFollowAndFaceTheirTargets () {
		Game.Drive (2);
		Game.Find ("Train0").transform.position = new Vector3 (30, 0, 40);
		// With the train moved to x 30, z 40, the chase camera settles at x 30, 10 units back on z
		// and just under 5 high.
		Game.Do ("wait 2");
		Transform chase = Game.Find ("ChaseCamera").transform;
		Assert.Equal (30, chase.position.x, 3);
		Assert.Equal (30, chase.position.z, 3);
		Assert.InRange (chase.position.y, 4.9f, 5);
		Assert.InRange (chase.forward.z, 0.88f, 0.9f);
		// 0.707 is about the sine of 45 degrees, so the two signal parts are turned 45 degrees,
		// one toward +x and one toward -x.
		Assert.Equal (0.707f, Game.Find ("Signal").transform.forward.x, 3);
		Assert.Equal (-0.707f, Game.Find ("SignalPost").transform.forward.x, 3);
	}

	[Fact]
	public void TheSoundSettingDecidesWhatPauseMutes () {
		// With soundOnOff 1 the sound stays paused after resuming; under the default setting,
		// resuming unpauses it.
		Game.Drive (2, "soundOnOff 1");
		Game.Do ("key Escape", "wait 0.02");
		Assert.True (AudioListener.pause);
		Game.Do ("key Escape", "wait 0.02");
		Assert.True (AudioListener.pause);
		Game.Drive (2);
		Assert.False (AudioListener.pause);
		Game.Do ("key Escape", "wait 0.02");
		Assert.True (AudioListener.pause);
		Game.Do ("key Escape", "wait 0.02", "tap Btn_CAM");
		Assert.False (AudioListener.pause);
		audioManager sounds = Game.Get<audioManager> ("Gameplay");
		Assert.Same (sounds.hornSound, sounds.hornSoundSource.clip);
		Assert.Same (sounds.buttonSound, sounds.buttonSoundSource.clip);
		Assert.True (sounds.buttonSoundSource.isPlaying);
	}
}
