using UnityEngine;

//attached to empty game object in scen
public class FlySpawn : MonoBehaviour {

	//prefab of the fly
	public FlyMovement flyPrefab;
	//timer to allow intervals
	private float timer;
	/// <summary>
	/// Assigned nowhere in this class.
	/// </summary>
	private int wavePoints;
	//concurrents are how many fly are allowed to be on the screen at one time
	public int concurrents;
	//number to reset the timer to
	private float resetTimer;

	// Use this for initialization
	void Start () {
		resetTimer = 0.5f;
		// The timer keeps counting below zero while all slots are full, so the next fly spawns as
		// soon as one frees.
		timer = resetTimer;
	}
	
	// Update is called once per frame
	void Update () {
		//calculate concurrents based on waves
		concurrents = Mathf.FloorToInt (GameManager.instance.wave / 2);
		// wave/2 is integer division: waves 1 to 3 allow 1 fly, 4 and 5 allow 2, 6 and 7 allow 3.
		if (concurrents < 1) {
			concurrents = 1;
		}

		//if the fly on screen count is less than how many should be on screen and the timer is done
		//you can also use instatation here with Instantiate(prefab) if you don't have game manager somewhere
		//in this case you need to also make sure the prefab is reset on prefab spawn.
		if (GameManager.instance.flyOnScreen < concurrents && timer <= 0.0f) {
			//spawn a fly
			flyPrefab.Spawn();
			//add one to the number of flies on screen
			GameManager.instance.ChangeFliesOnScreen(1);
			//reset the timer
			timer = resetTimer;
		}

		//decrement the timer
		timer -= Time.deltaTime;
	}
}
