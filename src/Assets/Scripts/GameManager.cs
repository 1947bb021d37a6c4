using UnityEngine;

//attached to empty game object in scene, only one of these should exist
//everything gets score lives and pause from here
public class GameManager : MonoBehaviour {

	//singleton
	private static GameManager _instance;
	/// <summary>
	/// Found lazily with FindObjectOfType and cached. It returns null if no GameManager is in the
	/// scene.
	/// </summary>
	public static GameManager instance {
		get {
			//if no instance asstigned try to find one
			if (_instance == null) {
				_instance = FindObjectOfType<GameManager>();
			}
			//ohterwise return the one already there
			return _instance;
		}
	}

	//score variable
	public int score;
	//lifes remaing
	public int lifes;
	//whether the game is running or not
	public bool running;
	//sound state, 1 = not muted etc..
	public int soundState;
	//current flies on screen
	public int flyOnScreen;
	//what wave the player is on
	public int wave;
	//what points they started a wave on
	public int waveStartPoints;
	//a reference to endgame script
	public EndGame endGame;
	//whether they got new heighscore
	private bool newHighScore;
	//the playersprefs high score
	//playerprefs are saved memory locations that store simply data
	//read documentation for more information.
	private int highScore;

	// Use this for initialization
	void Start () {
		//reset gameManager instance variables
		score = 0;
		// Game over triggers only when lifes drops below 0. Starting at 3, the fourth lost fly
		// ends the game.
		lifes = 3;
		// running makes GameOver run once. Update sets it false before calling GameOver.
		running = true;
		// NextWave fires when score reaches wave*200, e.g. 200 for wave 1 and 400 for wave 2. It
		// advances at most one wave per frame.
		wave = 1;
		//if there are playersprefs saved for sound state get that value else it's 1 (normal)
		soundState = PlayerPrefs.GetInt ("soundState", 1);

		//if sound state is mute set AudioListener.pause to true, this stops all sound in all scenes.
		if (soundState != 1) {
			// soundState 1 means sound on; any other saved value counts as muted.
			AudioListener.pause = true;
		}

		//set waveStartPoints
		waveStartPoints = 0;

		//start of as a not new highscore unless proven otherwise
		newHighScore = false;
	}
	
	// Update is called once per frame
	void Update () {

		//if lives are low and running is true i.e. this is only performed once at enddof game
		if (lifes < 0 && running) {
			//set running to false
			running = false;
			//call game over
			GameOver();
		}

		//if the score is greater than the current wave * a multipler next wave
		if (score >= wave * 200) {
			//call next wave
			NextWave();
		}
	}

	//in other scripts access private variables via public functions
	//add to the score by the amount the function gets
	public void AddScore (int amount) {
		// A hit both scores and frees its on-screen slot, so FlySpawn can replace the fly.
		score += amount;
		ChangeFliesOnScreen (-1);
	}

	//lose a fly and change cunrrent flies on screen
	public void LoseFly() {
		lifes--;
		ChangeFliesOnScreen (-1);
	}
	
	//a function for muting the game
	//uses the audiolistener, this stops all sounds in all scenes
	//remember to initialize audio listener with each scene
	public void ToggleSound() {
		//if sound is on
		if (soundState == 1) {
			//set pause to true
			AudioListener.pause = true;
			//set sound state to 0
			soundState = 0;
			//set playersprefs for persisted data accross all scenes
			PlayerPrefs.SetInt("soundState", 0);
		} 
		//else set sound stats to true
		else {
			AudioListener.pause = false;
			soundState = 1;
			// Stored under "soundState", which Start and MuteButton read on the next load.
			PlayerPrefs.SetInt("soundState", 1);
		}
	}

	//is not the instance is off it's best to us just addcores and lose flies
	//but if needed this is a good method
	public void ChangeFliesOnScreen (int amount) {
		// No clamping, so every +1 from FlySpawn must be matched by exactly one AddScore or
		// LoseFly.
		flyOnScreen += amount;
	}

	//at end of wave
	public void NextWave() {
		//increment the wave
		wave++;
		//reset starting poing
		waveStartPoints = score;
	}

	//function called at end of game
	private void GameOver() {
		//show ads
		AdsHandler.Instance.RunAds();
		//pause the game
		Time.timeScale = 0.0f;
		//get the highscore
		highScore = PlayerPrefs.GetInt ("highScore", 0);
		//if the score is high than the highscore
		if (score > highScore) {
			//set the new highscore
			PlayerPrefs.SetInt ("highScore", score);
			// On a new record the score is passed as the high score too, since it was just saved.
			newHighScore = true;
			//send the score the gui
			endGame.ReceiveData (newHighScore, score, score);
		} else {
			newHighScore = false;
			//send the score the gui
			endGame.ReceiveData(newHighScore, score, highScore);
		}
	}
}
