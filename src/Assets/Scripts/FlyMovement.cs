using UnityEngine;

//attached to prefab along with trigger capsule colliders
public class FlyMovement : MonoBehaviour {

	//audio playies when fly is in scene
	public AudioClip FlyBuzzing;
	//blood prefabs that get spawned
	public Transform blood1;
	public Transform blood2;
	public Transform blood3;
	public Transform blood4;
	//the points the fly enters the scene, goes to then exits the scene
	public Vector3 enterPoint;
	public Vector3 middlePoint;
	public Vector3 exitPoint;

	//the actual point the fly is heading for
	private Vector3 currentTarget;
	//possible x and y translations
	private int[] randomWindow = new int[]{10,-10};
	//values used when calculating the translations of the fly
	private float xMov;
	private float yMov;
	//bools that control movements
	private bool middlePointPassed;
	private bool endOfLine;
	//rng state, two states and need to know what state we are in.
	private int rngState;
	//frames are used so fly doesn't change direction every frame
	//this is a loose way of keeping 'time'
	private int frames;

	// Use this for initialization
	void Start () {
		// OnEnable also calls PrepareFly and runs before Start on first activation, so a new fly
		// is prepared twice. Pooled reuse only goes through OnEnable.
		PrepareFly ();
		audio.Play ();
	}

	//on obejct activation as with pooled objects they are acjtivated on spawn
	//if you use normal instatiation with unity need to routinely set things back to starting positions
	void OnEnable () {
		PrepareFly ();
	}

	//prepare the fly again and spawn
	void PrepareFly () {
		endOfLine = false;
		middlePointPassed = false;
		enterPoint = WayPoints.instance.ChooseEnterPoint ();
		middlePoint = WayPoints.instance.ChooseCheckPoint ();
		exitPoint = WayPoints.instance.ChooseExitPoint ();

		transform.position = enterPoint;
		currentTarget = middlePoint;
		frames = 5;
		// The int Random.Range excludes its upper bound, so the index is 0 or 1 and yMov starts at
		// +10 or -10.
		int i = Random.Range (0, randomWindow.Length);
		yMov = randomWindow [i];
	}
	
	//on update get the coordinates and perform movement
	void Update () {
		GetCoords ();
		transform.Translate (new Vector3 (xMov,yMov,0.0f)*Time.deltaTime);
	}

	//function to get the coordinates
	void GetCoords() {
		//need to know what point the fly is actually aliming for
		if (!middlePointPassed) {
			currentTarget = middlePoint;
		} else {
			currentTarget = exitPoint;
		}
		//if the fly is not at the end of it's life
		if (!endOfLine) {
			int i;
			//then check if it's in state 1 and therefore moving along x axis
			if(rngState == 0) {
				// State 0 steers x toward the target at 4 units/s and keeps the random ±10 y
				// speed. Every 5 frames the states swap. The cycle counts frames, so its length in
				// seconds depends on frame rate.
				xMov = Mathf.Sign (currentTarget.x - transform.position.x) * 4;
				//if it's been 5 frames
				if(frames <= 0) {
					//reset frames and change state and use random gen to decide speed along y axis
					frames = 5;
					rngState = 1;
					i = Random.Range (0, randomWindow.Length);
					yMov = randomWindow[i];
				}
			} 
			//other wise move along y axis
			else {
				yMov = Mathf.Sign (currentTarget.y - transform.position.y) * 4;
				//if it's been 5 frames
				if(frames <= 0) {
					//reset frames and change state and use random gen to decide speed along x axis
					frames = 5;
					rngState = 0;
					i = Random.Range (0, randomWindow.Length);
					xMov = randomWindow[i];
				}
			}
		}
		//decrement the frames
		frames--;
	}

	//on the prehab there is a collider of type "is trigger" to make fly hittable
	//it can be any collider if needed
	public void TakeHit () {
		//add 100 points to the score
		GameManager.instance.AddScore(100);
		//when fly is hit spawn some blood 
		int i = Random.Range (0,4);
		// i is 0 to 3, and both 0 and 3 fall through to blood4.
		if (i == 1) {
			blood1.Spawn (transform.position, transform.rotation);
		} else if(i == 2) {
			blood2.Spawn (transform.position, transform.rotation);
		} else if(i == 3) {
			blood3.Spawn(transform.position,transform.rotation); 
		} else {
			blood4.Spawn(transform.position,transform.rotation);
		}

		//now destroy fly
		gameObject.Recycle();
	}

	//on trigger enter 2d since colliders are in 2d
	void OnTriggerEnter2D (Collider2D other) {
		//if enter activation with too point set middle point pased to true and continue
		if (other.tag == "CheckPoint") {
			// The exit trigger only counts once the checkpoint has been passed, so flying through
			// an exit area on the way in does nothing.
			middlePointPassed = true;
		}
		//else if enters activation area with exit and middle point has been passsed then indicates end of life of fly
		//because we called it exit point right..
		else if (middlePointPassed && other.tag == "ExitPoint") {
			LoseFly();
		}
	}

	//calling recycle destroys object that can be respawned in the future
	//just call repawn don't instantiate every time. Pools are good!
	void LoseFly () {
		//this shuts of character movement and fly will stop moving
		xMov = yMov = 0.0f;
		// endOfLine stops GetCoords from setting new speeds. PrepareFly clears it when the fly is
		// reused.
		endOfLine = true;

		// This costs a life and frees the slot that FlySpawn counted when it spawned this fly.
		GameManager.instance.LoseFly ();

		gameObject.Recycle();
	}

}
