using UnityEngine;

//attached to empty game object in main scene.
public class TouchDetector : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		//for all the screen touches on the phone
		for(int i = 0; i < Input.touchCount; i++){
			Touch touch = Input.GetTouch(i);
			//work out what the touch begins over with camera raycaster and 2d
			if (touch.phase == TouchPhase.Began) {
				// A zero direction finds the collider that holds the touch point itself, after
				// converting pixels to world units.
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touch.position), Vector2.zero);
				//if nothing is under the touch go on to the next one
				if(hit.collider == null){
					continue;
				}
				//a fly under the touch takes the hit
				FlyMovement fly = hit.collider.GetComponent<FlyMovement>();
				if(fly != null){
					fly.TakeHit();
				}
				//a life object under the touch gives the life back
				LifeObjectMovement life = hit.collider.GetComponent<LifeObjectMovement>();
				if(life != null){
					life.HitLife();
				}
			}
		}
	}
}
