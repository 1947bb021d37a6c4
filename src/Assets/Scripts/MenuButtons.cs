using UnityEngine;

//attached to empty game object on menu scene.
public class MenuButtons : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		//if there are screen touches on the phone
		if (Input.touchCount > 0) {
			//for all of them
			for(int i = 0; i < Input.touchCount; i++){
				// Buttons are matched by GameObject name ("Play", "HowToPlay", "Rate"), so
				// renaming them in the scene breaks this. Scene 1 is the game and 2 is the how-to.
				Touch touch = Input.GetTouch(i);
				RaycastHit2D hit;
				//for event handling work out if the touch begins over play button with camera raycaster and 2d
				if (touch.phase == TouchPhase.Began) {
					// Raycasting with a zero direction returns the collider under the touched
					// point. Only the Began phase counts, so a held finger triggers once.
					hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
					//if the object is not null and there is a reference to the object hit named Play
					if(hit.collider != null && hit.collider.name == "Play"){
						//start game
						Application.LoadLevel(1);
					}
					//else if the collider is not null and the name is howToPlay
					else if(hit.collider != null && hit.collider.name == "HowToPlay"){
						//load the howToPlay scene
						Application.LoadLevel(2);
					}
					//else if the collider is not not and the name is rate
					else if(hit.collider != null && hit.collider.name == "Rate"){
						//not doing anything just debugging the button works.
						Debug.Log("rate");
					}
				}
			}
		}		
	}
}
