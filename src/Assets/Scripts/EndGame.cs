using UnityEngine;

/// <summary>
/// Game-over text and the restart button. Both depend on GameManager calling ReceiveData and on
/// AdsHandler raising showRestart.
/// </summary>
public class EndGame : MonoBehaviour {

	private GUIText finalText;
	//cutom skin
	public GUIStyle restartButton;
	//rect for clicking anywehere on screen to restart
	private Rect restartRect;
	//create messages
	private string gameOver;
	private string scoreMsg;
	/// <summary>
	/// finalMessage is only set by ReceiveData, and OnGUI copies it into the text every pass.
	/// </summary>
	private string finalMessage;

	// Use this for initialization
	void Start () {

		//get the component and set size and format styles
		finalText = GetComponent<GUIText> ();
		// Font size is 6% of screen width, e.g. 1080 px wide gives 64.
		finalText.fontSize = (int)(Screen.width*0.06f);


		//create messages
		gameOver = "Game Over\n\n";

		//create restart rect
		restartRect = new Rect (Screen.width/2 - Screen.width/3/2, Screen.height/1.5f , Screen.width/3 , Screen.height/5);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//on gui.. in the scene
	void OnGUI() {
		//add the text after scene renders
		finalText.text = finalMessage;

		//incean the instance has been calling show restart and if anywhere on screen is clicked
		if(AdsHandler.Instance.showRestart && GUI.Button (restartRect, GUIContent.none, restartButton)){
			//restart the scene
			Time.timeScale = 1.0f;
			// timeScale was frozen by GameOver and must be restored before reloading. Clearing
			// showRestart hides the button until the next RunAds.
			AdsHandler.Instance.showRestart = false;
			// Scene index 1 is the game scene, the same one MenuButtons loads for Play.
			Application.LoadLevel(1);
		}

	}

	//public function to get data from other script
	public void ReceiveData(bool newHighScore, int score, int highScore) {
		//if it's a new high score update msg
		if (newHighScore) {
			scoreMsg = "New High Score: " + score.ToString ();
		} 
		//else update letting them know what they are at.
		else {
			scoreMsg = "You score: " + score.ToString() + "\nHigh Score: " + highScore.ToString() +"\n";
		}
		//update final message
		finalMessage = gameOver + scoreMsg;
	}
}
