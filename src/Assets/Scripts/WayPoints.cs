using UnityEngine;

//attached to empty game object in main scene
//holds the points the flies enter at, pass and exit by
public class WayPoints : MonoBehaviour {

	//singleton so every fly can reach the points
	public static WayPoints instance;
	//points off the screen where flies enter
	public Transform[] enterPoints;
	//points on the screen with colliders tagged CheckPoint
	public Transform[] checkPoints;
	//points off the screen with colliders tagged ExitPoint
	public Transform[] exitPoints;

	void Awake () {
		//set instance to be this object
		instance = this;
	}

	//choose where the fly enters
	public Vector3 ChooseEnterPoint () {
		return ChoosePoint (enterPoints);
	}

	//choose the point the fly has to pass
	public Vector3 ChooseCheckPoint () {
		return ChoosePoint (checkPoints);
	}

	//choose where the fly exits
	public Vector3 ChooseExitPoint () {
		return ChoosePoint (exitPoints);
	}

	//get the position of a random point of the kind asked
	Vector3 ChoosePoint (Transform[] points) {
		// The upper bound is exclusive, so every index can come up; an empty array throws.
		return points [Random.Range (0, points.Length)].position;
	}
}
