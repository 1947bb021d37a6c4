using UnityEngine;

public class HowTo : MonoBehaviour {
	//two howto slides
	public GUIStyle slide1;
	public GUIStyle slide2;
	//the rect to use when clicked
	private Rect defaultRect;

	//has slide1 been completed
	private bool slide1Done;

	// Use this for initialization
	void Start () {
		//set the default rect to the size of the screen
		slide1Done = false;
		defaultRect = new Rect (0 , 0 , Screen.width, Screen.height);
	}

	/// <summary>
	/// slide1 fills the screen until clicked. After that slide2 fills it, and a click loads scene
	/// 0, the menu.
	/// </summary>
	void OnGUI () {
		//on screen, if they have not completeldy slide one and clicked show slide1
		if (!slide1Done && GUI.Button (defaultRect, GUIContent.none, slide1)) {
			//after they have finished slide one
			slide1Done = true;
		}
		//if have clicekd go to slide2 and now clicking on anywhere takes them to menu
		if (slide1Done && GUI.Button (defaultRect, GUIContent.none, slide2)) {
			//load menu scene
			Application.LoadLevel(0);
		}
	}
}
