using UnityEngine;

//attached to the gui game objects for lives
public class LifeUnit : MonoBehaviour {

	//empty life sprite
	public Sprite emptyLife;
	//full life sprite
	public Sprite fullLife;
	//what life child object this is (1-3)
	public int whatLife;
	//store the sprite renderer to change sprites
	private SpriteRenderer myRenderer;
	// Use this for initialization
	void Start () {
		//get the component
		myRenderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		//get the life called
		int lifeCount = GameManager.instance.lifes;
		//get which life object it is and see if it should be empty or full
		if (whatLife == 1) {
			// Icon n is full while lifes is at least n. With 0 or fewer lifes all three icons are
			// empty.
			if (lifeCount >= 1) {
				myRenderer.sprite = fullLife;
			}else{
				myRenderer.sprite = emptyLife;
			}
		}

		if (whatLife == 2) {
			if (lifeCount >= 2) {
				myRenderer.sprite = fullLife;
			}else{
				myRenderer.sprite = emptyLife;
			}
		}

		if (whatLife == 3) {
			if (lifeCount == 3) {
				myRenderer.sprite = fullLife;
			}else{
				myRenderer.sprite = emptyLife;
			}
		}

	}
}
