using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

//each part of the game played through the start's scenes and the stand-in's frames.
//the stand-in is static, so the tests stay in one class and run in turn.
public class GameTests {

	/// <summary>
	/// xunit makes a new instance for each test, so this runs before every one of them.
	/// </summary>
	public GameTests () {
		//each test starts from empty playerprefs
		File.Delete ("PlayerPrefs.txt");
	}

	//what is printed while playing
	static string Printed (Action play) {
		// Console stays pointed at this writer after play ends, so later prints in the same test
		// go here too.
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		play ();
		return printed.ToString ();
	}

	//tap at a world point, with the camera of size 5 at the middle of the 800 x 480 screen
	static void TapAt (Vector3 point) {
		// with a camera of size 5, the world is 8.33 units to each side across 800 pixels and 5
		// units up and down across 480, so both axes come to 48 pixels a unit. For example, world
		// (0, 1) is pixel (400, 288).
		Engine.Tap (400 + point.x * 48, 240 + point.y * 48);
	}

	[Fact]
	public void GameStartsAtTheMenuWithTheThemeMusic () {
		// Start runs two frames: the first loads level 0 and the second sends Start to its
		// components.
		Program.Start (0);
		Assert.NotNull (Object.FindObjectOfType<MenuButtons> ());
		Assert.True (Object.FindObjectOfType<GameSound> ().audio.isPlaying);
	}

	[Fact]
	public void MenuButtonsLoadTheGameAndHowToPlayAndRateLogs () {
		Program.Start (0);
		// in world units, 288, 192 and 96 are y 1, -1 and -3, where Program puts the play, how to
		// play and rate buttons.
		Engine.Tap (400, 288);
		Assert.NotNull (Object.FindObjectOfType<FlySpawn> ());
		Program.Start (0);
		Engine.Tap (400, 192);
		Assert.NotNull (Object.FindObjectOfType<HowTo> ());
		Program.Start (0);
		Assert.Equal ("rate" + Environment.NewLine, Printed (() => Engine.Tap (400, 96)));
		//a tap on nothing does nothing
		Assert.Equal ("", Printed (() => Engine.Tap (700, 50)));
	}

	[Fact]
	public void HowToShowsSlideTwoThenGoesBackToTheMenu () {
		Program.Start (2);
		Assert.Contains ("button slide2", Printed (() => { Engine.Tap (400, 240); Engine.Show (); }));
		Assert.NotNull (Object.FindObjectOfType<HowTo> ());
		Engine.Tap (400, 240);
		Assert.NotNull (Object.FindObjectOfType<MenuButtons> ());
	}

	[Fact]
	public void MuteButtonTogglesAllSoundAndTheSettingHoldsAtTheNextStart () {
		Program.Start (0);
		SpriteRenderer button = Object.FindObjectOfType<MuteButton> ().GetComponent<SpriteRenderer> ();
		// pixel (40, 444) is world (-7.5, 4.25), the top left. Three taps leave the sound muted,
		// and the setting then holds through Program.Start because it is kept in the PlayerPrefs
		// file.
		Engine.Tap (40, 444);
		Assert.True (AudioListener.pause);
		Assert.Equal (0, PlayerPrefs.GetInt ("soundState", 1));
		Assert.Equal ("mute", button.sprite.name);
		Engine.Tap (40, 444);
		Assert.False (AudioListener.pause);
		Assert.Equal (1, PlayerPrefs.GetInt ("soundState", 1));
		Assert.Equal ("sound", button.sprite.name);
		Engine.Tap (40, 444);
		Program.Start (0);
		Assert.True (AudioListener.pause);
		Assert.Equal ("mute", Object.FindObjectOfType<MuteButton> ().GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void FliesComeByTheWaveAndOneThatGetsOutCostsALife () {
		Program.Start (1);
		GameManager manager = GameManager.instance;
		Engine.Wait (2);
		Assert.Equal (1, manager.flyOnScreen);
		manager.wave = 4;
		Engine.Wait (2);
		Assert.Equal (2, manager.flyOnScreen);
		// the loop is capped at 3600 frames, which is 60 seconds of game time, in case no life is
		// ever lost.
		for (int i = 0; i < 3600 && manager.lifes == 3; i++) {
			Engine.Frame (null);
		}
		Assert.Equal (2, manager.lifes);
		string screen = Printed (Engine.Show);
		// (688, 432) and (736, 432) are the screen points of world (6, 4) and (7, 4), where
		// Program makes Life2 and Life3.
		Assert.Contains ("full life at (688, 432)", screen);
		Assert.Contains ("empty life at (736, 432)", screen);
	}

	[Fact]
	public void AScoreOfWaveTimes200StartsTheNextWave () {
		Program.Start (1);
		GameManager manager = GameManager.instance;
		manager.score = 199;
		Engine.Frame (null);
		Assert.Equal (1, manager.wave);
		manager.score = 200;
		Engine.Frame (null);
		Assert.Equal (2, manager.wave);
		Assert.Equal (200, manager.waveStartPoints);
	}

	[Theory]
	[InlineData (2)]
	[InlineData (1)]
	public void ALifeObjectComesUpAfterTheWaitForTheLivesLeftAndLeavesAtItsExit (int lives) {
		Program.Start (1);
		LifeSpawner spawner = Object.FindObjectOfType<LifeSpawner> ();
		//no flies come, so that no life gets lost
		GameManager.instance.flyOnScreen = 99;
		GameManager.instance.lifes = lives;
		// 0.1 s before the wait for this many lives ends, no life object has come up yet, and 0.2
		// s later one has.
		Engine.Wait ((lives == 2 ? spawner.twoLifeTime : spawner.oneLifeTime) - 0.1f);
		Assert.Null (Object.FindObjectOfType<LifeObjectMovement> ());
		Engine.Wait (0.2f);
		Assert.NotNull (Object.FindObjectOfType<LifeObjectMovement> ());
		Engine.Wait (4);
		Assert.Null (Object.FindObjectOfType<LifeObjectMovement> ());
	}

	[Fact]
	public void GameOverStopsTheGameKeepsTheHighScoreAndShowsIt () {
		Program.Start (1);
		GameManager.instance.score = 300;
		GameManager.instance.lifes = -1;
		Engine.Frame (null);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("Game Over\n\nNew High Score: 300", Object.FindObjectOfType<EndGame> ().GetComponent<GUIText> ().text);
		// the high score of 300 from the first game is still in the PlayerPrefs file when the
		// second game starts.
		Program.Start (1);
		GameManager.instance.score = 100;
		GameManager.instance.lifes = -1;
		Engine.Frame (null);
		Assert.Equal (300, PlayerPrefs.GetInt ("highScore", 0));
		Assert.Equal ("Game Over\n\nYou score: 100\nHigh Score: 300\n", Object.FindObjectOfType<EndGame> ().GetComponent<GUIText> ().text);
	}

	[Fact]
	public void AnAdShowsAfterTheFirstAndEveryThirdGameThenRestartStartsANewGame () {
		Program.Start (1);
		for (int game = 1; game <= 3; game++) {
			GameManager.instance.score = 50;
			GameManager.instance.lifes = -1;
			Engine.Frame (null);
			// on the second game no ad is awaited, so the restart button is expected to be showing
			// straight away.
			if (game != 2) {
				Engine.Wait (0.9f);
				Assert.False (AdsHandler.Instance.showRestart);
				Assert.Equal ("ad shown" + Environment.NewLine, Printed (() => Engine.Wait (0.2f)));
			}
			Assert.True (AdsHandler.Instance.showRestart);
			Engine.Tap (400, 100);
			Engine.Frame (null);
			Assert.Equal (1, Time.timeScale);
			Assert.Equal (3, GameManager.instance.lifes);
			Assert.Equal (0, GameManager.instance.score);
		}
	}

	[Fact]
	public void ATapOnAFlySwatsItAndThePoolSpawnsItAgain () {
		Program.Start (1);
		Engine.Wait (2);
		FlyMovement fly = Object.FindObjectOfType<FlyMovement> ();
		Assert.Contains ("blood", Printed (() => { TapAt (fly.transform.position); Engine.Show (); }));
		Assert.Equal (100, GameManager.instance.score);
		Assert.False (fly.gameObject.activeSelf);
		// Recycle pushed the same object onto the pool's stack, so the next spawn hands that
		// object back active.
		Engine.Frame (null);
		Assert.True (fly.gameObject.activeSelf);
		Assert.Equal (1, GameManager.instance.flyOnScreen);
	}

	[Fact]
	public void ATapOnALifeObjectGivesALifeAndATapOnNothingChangesNothing () {
		Program.Start (1);
		GameManager manager = GameManager.instance;
		manager.flyOnScreen = 99;
		manager.lifes = 2;
		Engine.Wait (11);
		LifeObjectMovement life = Object.FindObjectOfType<LifeObjectMovement> ();
		TapAt (life.transform.position);
		Assert.Equal (3, manager.lifes);
		// Assert.Null would not work here, because only the overloaded == treats a destroyed
		// object as null.
		Assert.True (life == null);
		Engine.Tap (0, 0);
		Assert.Equal (3, manager.lifes);
		Assert.Equal (0, manager.score);
	}
}
