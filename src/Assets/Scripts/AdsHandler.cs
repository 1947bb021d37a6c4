using UnityEngine;
using UnityEngine.Advertisements;


/// <summary>
/// Persistent singleton for ad timing. It lives across scene loads and carries the game-run count
/// and the restart flag that EndGame reads.
/// </summary>
public class AdsHandler : MonoBehaviour {

	static AdsHandler instance;
	//make a singleton
	public static AdsHandler Instance {
		// AddComponent runs Awake right away while instance is still null, so the new object
		// registers itself and is kept across loads.
		get {
			//see if there is already an instance
			if (instance == null) {
				//if not create one
				instance = new GameObject("AdsHandler")
					.AddComponent<AdsHandler>();
			}
			return instance;
		}
	}

	//variables needed by other scripts
	public int gameRuns;
	public bool adsRunning;
	public bool showRestart;
	private float timeToAds;
	private float showAdsTime;
	
	void Awake () {
		//if there is another object with the script attached kill it
		if (instance) {
			// Any second copy, such as one placed in a reloaded scene, is removed so only the
			// first stays.
			DestroyImmediate (gameObject);
		}else{
		//otherwise set instance to be this object
			instance = this;
			//don't destroy me as we move scenes
			DontDestroyOnLoad (gameObject);
		}
	}

	// Use this for initialization
	void Start () {

		//start unity ads sdk
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		//make sure adsrunning is set to false in start
		adsRunning = false;
		showRestart = false;
		timeToAds = 1.0f;
		gameRuns = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// The delay uses real time because GameOver sets timeScale to 0 right after RunAds.
		// Restart stays hidden until the delay has passed and an ad is ready.
		if (adsRunning) {
			//if ads are running check if it's time to show ads and ready to show add
			if (showAdsTime <= Time.realtimeSinceStartup && Advertisement.isReady ()) {
				//show the ad
				Advertisement.Show();
				//set everything back to default after ad is shown
				adsRunning = false;
				showRestart=true;
			}
		}
	}

	//function that starts the ad coundown
	public void RunAds() {
		//increment the times game has been played
		gameRuns += 1;
		//if it's game once or a multiple of 3 run ads
		if (gameRuns == 1 || gameRuns % 3 == 0) {
			//start countdown
			adsRunning = true;
			showRestart = false;
			//get amount of seconds to wait
			showAdsTime = Time.realtimeSinceStartup + timeToAds;
		}
		//otherwise restart without ads
		else {
			showRestart = true;
			adsRunning = false;
		}

	}

}
