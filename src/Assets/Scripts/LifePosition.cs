using UnityEngine;

//attach to gui one shape
//retired function but happy with what it does in the coding
//want to show how to position things responsively
public class LifePosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//get the gui game oject and convert from a position on the screen in world space to main camere space
		transform.position =  	Camera.main.ViewportToWorldPoint (new Vector3 (0.8f, 0.9f, 1.0f));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
