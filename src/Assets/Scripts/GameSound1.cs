using UnityEngine;

//attached to scene object in roadtofreedom that runs theme music
//this way main music ends when that scene preloads.
public class GameSound1 : MonoBehaviour {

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
