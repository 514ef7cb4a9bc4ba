/*
 * The menu scene: screens, the menu train and car selection.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test loads MainMenu with saved ints, then checks which canvases Flying_Camera shows, where
/// it is mounted and what the prefs and texts hold.
/// </summary>
public class MenuTests {
	static string Canvases () {
		return string.Join (" ", Game.Get<Flying_Camera> ("MenuCamera").allcanvas.Where (c => c.activeSelf).Select (c => c.name));
	}

	[Fact]
	public void ScreensFollowTheSavedNumberTheCameraAndEscape () {
		// With UINumber 4 the camera starts at target 4 while only Canvas0 shows, and it has moved
		// to target 0 by 2.5 seconds.
		Game.Load ("MainMenu", "UINumber 4", "FirstLogin 1");
		Game.Do ("wait 0.02");
		Flying_Camera fly = Game.Get<Flying_Camera> ("MenuCamera");
		Assert.Equal ("Canvas0", Canvases ());
		Assert.Same (fly.alltarget [4], fly.currentMount);
		Game.Do ("wait 2.5");
		Assert.Same (fly.alltarget [0], fly.currentMount);
		// After a further 0.02 seconds the gap to the target shrinks by a tenth, for example from
		// 10 units to 9.
		float gap = (fly.transform.position - fly.alltarget [0].position).magnitude;
		Game.Do ("wait 0.02");
		Assert.Equal (gap * 0.9f, (fly.transform.position - fly.alltarget [0].position).magnitude, 3);
		Game.Do ("key Escape", "wait 0.02", "key Escape", "wait 0.02");
		Assert.Equal ("Canvas0", Canvases ());
		Assert.Same (fly.alltarget [0], fly.currentMount);
		// Play saves UINumber 1, and Escape then opens Canvas3. A second Escape returns to
		// Canvas1; Escape with No stays there, and Escape with Yes prints the quit.
		Game.Do ("tap Play", "key Escape", "wait 0.02");
		Assert.Equal (1, Game.Pref ("UINumber"));
		Assert.Equal ("Canvas3", Canvases ());
		Assert.Same (fly.alltarget [3], fly.currentMount);
		Game.Do ("key Escape", "wait 0.02");
		Assert.Equal ("Canvas1", Canvases ());
		Assert.Same (fly.alltarget [1], fly.currentMount);
		Game.Do ("key Escape", "wait 0.02", "tap No");
		Assert.Equal ("Canvas1", Canvases ());
		Assert.Contains ("Application quit", Game.Log ("key Escape", "wait 0.02", "tap Yes"));
		Game.Do ("wait 2");
		Assert.Equal (1, Game.Pref ("UINumber"));
	}

	[Fact]
	public void AFirstLoginResetsTheScreenOnce () {
		// Without FirstLogin, UINumber 1 shows Canvas1 until about 3.1 seconds. Then both reset to
		// 0, and FirstLogin is saved as 1 within a further second.
		Game.Load ("MainMenu", "UINumber 1");
		Game.Do ("wait 3.1");
		Assert.Equal ("Canvas1", Canvases ());
		Game.Do ("wait 0.2");
		Assert.Equal (0, Game.Pref ("UINumber"));
		Assert.Contains ("Canvas0", Canvases ());
		Game.Do ("wait 1");
		Assert.Equal (1, Game.Pref ("FirstLogin"));
	}

	[Fact]
	public void TheMenuTrainSoundsAndStandsAtItsSpeed () {
		Game.Load ("MainMenu");
		// The value is set after the scene is built but before the first frame runs any Start, and
		// the engine sound is expected to use it.
		PlayerPrefs.SetFloat ("SFXVolumeLevel", 0.7f);
		Game.Do ("wait 0.1");
		AudioSource engine = Game.Get<AudioSource> ("MenuTrainSpeed");
		Assert.True (engine.isPlaying && engine.loop);
		Assert.Equal (0.7f, engine.volume);
		Assert.Equal (2, Game.Find ("MenuTrainSpeed").transform.position.x);
		Assert.Equal (2, removeTag.engineSpeed);
		// Speed 2 gives pitch 2/21, about 0.095, the same ratio as in driving.
		Assert.Equal (2f / 21, engine.pitch, 4);
	}

	[Fact]
	public void CarSelectionShowsBuysAndDrivesTheChosenCar () {
		Game.Load ("MainMenu", "UINumber 1", "FirstLogin 1", "Coin 3000");
		Game.Do ("wait 0.02", "tap Next", "wait 0.02");
		Assert.True (Game.Shown ("CarSetOne1") && Game.Shown ("CarSetFour1"));
		Assert.False (Game.Shown ("CarSetOne0"));
		Assert.Equal ("2000", Game.Text ("price_txt"));
		Assert.True (Game.Get<Image> ("Lock").enabled && Game.Get<Button> ("Buy").interactable);
		Assert.False (Game.Get<Button> ("Drive").interactable);
		// The second car costs 2000: buying with 3000 coins leaves 1000, saves car2 as 1 and
		// unlocks Drive.
		Game.Do ("tap Buy", "wait 0.02");
		Assert.Equal (1000, Game.Pref ("Coin"));
		Assert.Equal (1, Game.Pref ("car2"));
		Assert.Equal ("1000", Game.Text ("coin_txt"));
		Assert.False (Game.Get<Image> ("Lock").enabled || Game.Shown ("Price"));
		Assert.True (Game.Get<Button> ("Drive").interactable);
		// Six seconds after choosing Bus3, the spec bars have grown to about 20 and 40 wide.
		Game.Do ("tap Bus3", "wait 6");
		Assert.InRange (Game.Get<Image> ("Spec0").rectTransform.sizeDelta.x, 19.8f, 20);
		Assert.InRange (Game.Get<Image> ("Spec3").rectTransform.sizeDelta.x, 39.5f, 40);
		Game.Do ("tap Buy");
		Assert.True (Game.Shown ("insufficient_txt"));
		Assert.Equal (1000, Game.Pref ("Coin"));
		string log = Game.Log ("tap Bus2", "wait 0.02", "tap Drive");
		Assert.Equal (2, Game.Pref ("car"));
		Assert.Contains ("'LevelSelection' couldn't be loaded", log);
	}
}
