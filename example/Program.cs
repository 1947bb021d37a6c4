using System;
using System.Globalization;
using UnityEngine;

//the start: does the unity player's part, builds the three scenes and plays frames from typed commands
public class Program {

	static void Main () {
		//start at the menu
		Start (0);
		//play frames from typed commands, one a line, until the input ends
		for (string line; (line = Console.ReadLine ()) != null;) {
			// RemoveEmptyEntries lets repeated spaces through, and a blank line gives no words, so
			// it prints the help.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			float x = 0, y = 0;
			if (words.Length == 3 && words[0] == "tap" && Number (words[1], out x) && Number (words[2], out y)) {
				Engine.Tap (x, y);
			} else if (words.Length == 2 && words[0] == "wait" && Number (words[1], out x)) {
				Engine.Wait (x);
			} else if (words.Length == 1 && words[0] == "show") {
				Engine.Show ();
			} else {
				Console.WriteLine ("commands: tap X Y (pixels from the bottom left), wait S (seconds), show");
			}
		}
	}

	static bool Number (string word, out float value) {
		// The invariant culture makes "1.5" parse the same whatever the machine's locale is.
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	//fill in the levels and load one
	public static void Start (int level) {
		// The index is the level number passed to Application.LoadLevel, so this order must stay
		// menu 0, game 1, how to play 2.
		Engine.levels = new Action[] { Menu, Game, HowToPlay };
		Engine.Start (level);
	}

	//level 0, the menu
	static void Menu () {
		Make ("Main Camera").AddComponent<Camera> ();
		Make ("GameManager").AddComponent<GameManager> ();
		Make ("MenuButtons").AddComponent<MenuButtons> ();
		//the buttons, found by name
		Make ("Play", 0, 1, "play", 4, 1.5f);
		Make ("HowToPlay", 0, -1, "how to play", 4, 1.5f);
		Make ("Rate", 0, -3, "rate", 4, 1.5f);
		//the mute button, which places itself top left
		MuteButton mute = Make ("Mute", 0, 0, "sound", 1, 1).AddComponent<MuteButton> ();
		mute.muteButton = new Sprite { name = "mute" };
		mute.soundButton = new Sprite { name = "sound" };
		//the theme music
		GameSound sound = Make ("Theme").AddComponent<GameSound> ();
		sound.VillainousTreachery = new AudioClip { name = "VillainousTreachery" };
		sound.gameObject.AddComponent<AudioSource> ().clip = sound.VillainousTreachery;
	}

	//level 1, the game
	static void Game () {
		Make ("Main Camera").AddComponent<Camera> ();
		GameManager manager = Make ("GameManager").AddComponent<GameManager> ();
		//the end of game text, at the middle of the screen
		GameObject end = Make ("EndGame", 0.5f, 0.6f);
		end.AddComponent<GUIText> ();
		manager.endGame = end.AddComponent<EndGame> ();
		manager.endGame.restartButton = new GUIStyle { name = "restart" };
		//the fly prefab with its buzz and blood
		FlyMovement fly = Engine.Prefab (Make ("Fly", 0, 0, "fly", 1, 1)).AddComponent<FlyMovement> ();
		fly.FlyBuzzing = new AudioClip { name = "buzz" };
		fly.gameObject.AddComponent<AudioSource> ().clip = fly.FlyBuzzing;
		fly.blood1 = Engine.Prefab (Make ("Blood1", 0, 0, "blood1")).transform;
		fly.blood2 = Engine.Prefab (Make ("Blood2", 0, 0, "blood2")).transform;
		fly.blood3 = Engine.Prefab (Make ("Blood3", 0, 0, "blood3")).transform;
		fly.blood4 = Engine.Prefab (Make ("Blood4", 0, 0, "blood4")).transform;
		Make ("FlySpawn").AddComponent<FlySpawn> ().flyPrefab = fly;
		//enter points off the screen's edges, check points on it and exit points off its edges
		WayPoints points = Make ("WayPoints").AddComponent<WayPoints> ();
		// Size 0 gives no collider. The screen spans about ±8.3 by ±5 world units, so ±10 and ±6.5
		// are off it.
		points.enterPoints = Points ("EnterPoint", 0, -10, 0, 10, 0, 0, 6.5f, 0, -6.5f);
		// Colliders of size 2, tagged by Points, are what a fly's trigger meets on the way.
		points.checkPoints = Points ("CheckPoint", 2, -4, 2, 4, 2, 0, -2);
		points.exitPoints = Points ("ExitPoint", 2, -10, 3, 10, -3, -10, -3, 10, 3);
		//extra lives come up from below the screen and leave at its top
		LifeSpawner lives = Make ("LifeSpawner").AddComponent<LifeSpawner> ();
		lives.twoLifeTime = 10;
		lives.oneLifeTime = 6;
		lives.zeroLifeTime = 3;
		lives.enterPoints = Points ("LifeEnterPoint", 0, -5, -6, 0, -6, 5, -6);
		lives.exitPoints = Points ("LifeExitPoint", 1, -5, 6, 0, 6, 5, 6);
		lives.lifeObject = Engine.Prefab (Make ("LifeObject", 0, 0, "life", 1, 1));
		lives.lifeObject.AddComponent<LifeObjectMovement> ();
		//the lives shown top right
		Make ("Lives").AddComponent<LifePosition> ();
		for (int i = 1; i <= 3; i++) {
			// x of 5, 6 and 7 world units is 640, 688 and 736 pixels, and y of 4 is 432.
			LifeUnit unit = Make ("Life" + i, 4 + i, 4, "full life").AddComponent<LifeUnit> ();
			unit.whatLife = i;
			unit.fullLife = new Sprite { name = "full life" };
			unit.emptyLife = new Sprite { name = "empty life" };
		}
		Make ("TouchDetector").AddComponent<TouchDetector> ();
		//the music
		GameSound1 sound = Make ("Music").AddComponent<GameSound1> ();
		sound.VillainousTreachery = new AudioClip { name = "VillainousTreachery" };
		sound.gameObject.AddComponent<AudioSource> ().clip = sound.VillainousTreachery;
	}

	//level 2, how to play
	static void HowToPlay () {
		Make ("Main Camera").AddComponent<Camera> ();
		HowTo howTo = Make ("HowTo").AddComponent<HowTo> ();
		howTo.slide1 = new GUIStyle { name = "slide1" };
		howTo.slide2 = new GUIStyle { name = "slide2" };
	}

	//make an object at a world point, with a placeholder sprite and a box collider when asked
	static GameObject Make (string name, float x = 0, float y = 0, string sprite = null, float width = 0, float height = 0) {
		GameObject obj = new GameObject (name);
		obj.transform.position = new Vector3 (x, y, 0);
		// Without a sprite there is no renderer, so Show prints nothing for the object.
		if (sprite != null) {
			obj.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = sprite };
		}
		// Only a positive width adds a collider; taps and triggers ignore objects without one.
		if (width > 0) {
			obj.AddComponent<Collider2D> ().size = new Vector2 (width, height);
		}
		return obj;
	}

	//points at the x, y pairs, tagged with the name, with square colliders of the size when it is above 0
	static Transform[] Points (string name, float size, params float[] xy) {
		// An odd count drops the last value, so give x, y in pairs.
		Transform[] points = new Transform[xy.Length / 2];
		for (int i = 0; i < points.Length; i++) {
			points[i] = Make (name, xy[2 * i], xy[2 * i + 1], null, size, size).transform;
			// The tag is the name, so these match the CheckPoint and ExitPoint tags.
			points[i].gameObject.tag = name;
		}
		return points;
	}
}
