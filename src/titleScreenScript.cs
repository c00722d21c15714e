using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Title screen script.
/// This is the script that executes on Title Screen. This script handles
/// the illumination effect as the user can see the game's title string as
/// well as a prompt to tell the user that when the return key is pressed
/// a new GAME scene is open.
/// </summary>
public class titleScreenScript : MonoBehaviour {
	public GameObject o1; //Letter "O"
	public GameObject o2; //Letter "O"
	public GameObject p; //Letter "P"
	public GameObject p_lym_r_her; //rest of the letters "lym r her"
	public GameObject levelLoadText; //Prompt to User

	//Counter variables to help manage the smoothness of the transition effect
	int frameCounter;
	/// <summary>
	/// Counts fade steps; each text gets 10 steps of 0.1, so it ends at full alpha.
	/// </summary>
	int counter;
	/// <summary>
	/// The first Return only starts the fade; a second Return loads the level, even if the fade is
	/// unfinished.
	/// </summary>
	bool titleDisplayed;


	void Start(){
		//Remove the opacity of all texts and replace them with a new color value that has
		//an alpha transparency of 0.0f.
		setAlphaTransparencyToZero (o1);
		setAlphaTransparencyToZero (o2);
		setAlphaTransparencyToZero (p);
		setAlphaTransparencyToZero (p_lym_r_her);
		setAlphaTransparencyToZero (levelLoadText);
	} 
	void Update(){
		/*
		 * When the user presses the "Return" key, manage the counter.
		 */
		if (Input.GetKeyDown ("return")) {
				if (titleDisplayed == false) {
						titleDisplayed = true;
				} else {
			Initiate.Fade ("Level", Color.black, 1f);//Initiates smooth fade transition to next scene "Level"
				}
		}

		/*
		 * Transition Effect Algorithm
		 * 		1) Every 5 Unity Frames, do something
		 * 		2) FadeTextToFullAlpha for specific UI Element
		 * 		3) UI element gets opaque by t amount
		 */
		if (titleDisplayed == true && frameCounter % 5 == 0) {
			// Steps run one element at a time in order: steps 0 to 9 fade o1, 10 to 19 fade o2,
			// and so on up to 49.
			if (counter < 10) {
				FadeTextToFullAlpha (.1f, o1);
			} else if (counter < 20) {
				FadeTextToFullAlpha (.1f, o2);
			} else if (counter < 30) {
				FadeTextToFullAlpha (.1f, p);
			} else if (counter < 40) {
				FadeTextToFullAlpha (.1f, p_lym_r_her);
			} else if (counter < 50) {
				FadeTextToFullAlpha (.1f, levelLoadText);
			}
			// Counter keeps rising after 50; the chain above then does nothing more.
			counter++;
		}//End of transition effect

		// Incremented every frame, so fade steps happen on every fifth frame; the whole fade takes
		// about 250 frames.
		frameCounter++;
	}
	
	/// <summary>
	/// Gives the text of textObject a new color that has an alpha transparency of 0.0f
	/// </summary>
	void setAlphaTransparencyToZero(GameObject textObject){
		Text uiText = textObject.GetComponent<Text> ();
		uiText.color = new Color (uiText.color.r, uiText.color.g, uiText.color.b, 0f);
	}

	/// <summary>
	/// Functionality : If object "textObject" is transparent, make the UI element visable by adding 
	/// transparency increment, t. Executed by Update().
	/// </summary>
	/// <param name="t">The alpha increment.</param>
	/// <param name="textObject">The object holding the UI text.</param>
	void FadeTextToFullAlpha(float t, GameObject textObject)
	{
		Text uiText = textObject.GetComponent<Text> ();
		// Alpha is not clamped here; ten steps of 0.1 bring it from 0 to about 1.
		uiText.color = new Color (uiText.color.r, uiText.color.g, uiText.color.b, uiText.color.a + t);
	}
}
