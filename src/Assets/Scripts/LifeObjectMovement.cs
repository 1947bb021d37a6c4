using UnityEngine;

//attached to lifeObject prefab that is instantiated by LifeSpawner
public class LifeObjectMovement : MonoBehaviour {

	//direction the life should go
	public Vector3 direction;
	//current y translation
	private float yMov;
	// Use this for initialization
	void Start () {
		// Movement is along y only, at 4 units/s toward direction.y. Mathf.Sign returns 1 for 0,
		// so it never stops by itself.
		yMov = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		//calculate the translation y axis allwoing for the sign to work out direction of movement
		yMov = Mathf.Sign (direction.y - transform.position.y) * 4;
		//update the transform
		transform.Translate (new Vector3 (0.0f, yMov, 0.0f) * Time.deltaTime);
	}

	//send message from spawner to execute function here
	//for setting the exit position
	//this didn't matter so much here for lives as exit is always the same but good tutorial on how to send message to script
	public void EndPoint (Vector3 endpoint) {
		// Called through SendMessageUpwards right after Instantiate, so direction is set before
		// the first Update.
		direction = endpoint;
	}

	//called when touch detector hits this object-- it is expecting a rigid body.
	public void HitLife () {
		//gets a life back as he cleared the path
		GameManager.instance.lifes ++;
		//destroy this object, in real game reccomend pooling up as this would get expensive
		Destroy (gameObject);
	}

	//leaving this in as this is how you would normally dectect end of life for oblject and destroy it.
	//just remember for pooled objects destroy(gameObject) has to be gameObject.Recycle()
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "LifeExitPoint") {
			// Leaving through the exit trigger removes the object without giving a life.
			Destroy (gameObject);
		}
	}

}
