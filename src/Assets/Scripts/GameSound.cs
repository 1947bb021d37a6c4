using UnityEngine;

//attached to scene object in mainscene that runs theme music
public class GameSound : MonoBehaviour {

	//audio clip to run
	public AudioClip VillainousTreachery;

	// Use this for initialization
	void Start () {
		//play the audio clip
		audio.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
