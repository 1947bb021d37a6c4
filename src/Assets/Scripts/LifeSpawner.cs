using UnityEngine;

//attached to empty game object in main scene
public class LifeSpawner : MonoBehaviour {

	//delays to spawn at depending on amount of lives left
	public float twoLifeTime;
	/// <summary>
	/// Delays in seconds before a life object spawns, chosen by lives left when each countdown
	/// starts.
	/// </summary>
	public float oneLifeTime;
	public float zeroLifeTime;
	//timer
	private float timer;
	//bool started, in this script it is a two step process to spawn
	private bool timerStarted;
	//array of enter and exit points for spawning prefab
	public Transform[] enterPoints;
	/// <summary>
	/// Entries are paired by one random index from 0 to 2, so both arrays need at least three
	/// entries, and enter i leads to exit i.
	/// </summary>
	public Transform[] exitPoints;
	//prefab of shape
	public GameObject lifeObject;

	// Use this for initialization
	void Start () {
		//set time started to false and timer to zero
		timerStarted = false;
		timer = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		//if lives are two or less let them farm
		if (GameManager.instance.lifes <= 2) {
			//start the timer
			TimerRoutine ();
			//see if completed
			CheckCompletion ();
		} else {
			//else stop timer from running if it is.
			timerStarted = false;
		}
	}

	//function to standard timer routine
	void TimerRoutine() {
		//if the timer has already been started decrement the timer
		if (timerStarted) {
			// The delay is read only when a countdown starts. A change in lives mid-countdown
			// doesn't shorten or lengthen it.
			timer -= Time.deltaTime;
		} 
		//else get the time and start the timer
		else {
			timer = GetTime ();
			// Update clears timerStarted whenever lives go above 2, so a pending spawn is dropped
			// and the countdown restarts from a fresh delay later.
			timerStarted = true;
		}
	}


	//function to get the amount of time to wait before spawning depening on lives left
	float GetTime() {
		//for flow of logic anything of type float needs to return a float
		if (GameManager.instance.lifes == 2) {
			return twoLifeTime;
		} else if (GameManager.instance.lifes == 1) {
			return oneLifeTime;
		} else {
			// Covers 0 lives and also negative values.
			return zeroLifeTime;
		}
	}

	//function to check if timer completed
	void CheckCompletion () {
		//if the timer has completd
		if (timer <= 0.0f) {
			//spawn
			SpawnLife();
			//reset the timer started bool
			timerStarted = false;
		}
	}

	//function if timer is completed
	void SpawnLife () {
		//get a random number to select the enter and exit prefabs
		int i = Random.Range (0, 3);
		//instantiate the prefab at the enterPoint position with the enterpoint rotation
		GameObject shape = (GameObject)Instantiate (lifeObject, enterPoints [i].position, enterPoints [i].rotation);
		//send message to prefab  to set exit point. If it was pooled you could use PreSpawned method
		//that just needs to be in a script and used to call passed functions after instantiation
		//also could have just gotten a reference to the lifeObject prefab's script to access public functions like this.
		//then can call function directly for old and pooled unity objects
		shape.SendMessageUpwards ("EndPoint", exitPoints[i].position);
	}
}
