using UnityEngine;

//attached tp mute prefab in menu scene
public class MuteButton : MonoBehaviour {

	//textures (skins) to swichc between sound / muted game
	public Sprite muteButton;
	/// <summary>
	/// Start picks the sprite from the saved soundState (1 = sound on). OnMouseDown then flips the
	/// sprite alongside ToggleSound, so sprite and sound state match only if both start from that
	/// same preference.
	/// </summary>
	public Sprite soundButton;
	//spriteRenderer to access sprite rendered to change sprites
	private SpriteRenderer myRenderer;

	// Use this for initialization
	void Start () {
		//get the component
		myRenderer = gameObject.GetComponent<SpriteRenderer> ();
		//if sound state is enabled
		if (PlayerPrefs.GetInt ("soundState", 1) == 1) {
			//set the sprite to a non muted sprite
			myRenderer.sprite = soundButton;
		} else {
			//else set to the other skin
			myRenderer.sprite = muteButton;
		}
		//position the game object in the scene and convert to world camera.
		transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0.05f, 0.925f, 1f));
	}
	
	//on clicking the object
	void OnMouseDown () {
		//call the mute game function
		GameManager.instance.ToggleSound ();
		//if it's currently the muted sprite
		if (myRenderer.sprite == muteButton) {
			//set to sound sprite
			myRenderer.sprite = soundButton;
		} else {
			//set to muted sprite
			myRenderer.sprite = muteButton;
		}
	}
}
