using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script handles the closing of the code compiling interface. Destroying the interface lets the
/// player move again due to the behaviors set in playerScript.cs.
/// </summary>
public class CLOSEbutton : MonoBehaviour
{
	
	int frameCounter;
	
	public Sprite baseSprite;
	public Sprite clickedSprite;
	bool clickedSpriteUsed;

	void Start ()
	{
		
	}
	
	void Update ()
	{
		if (clickedSpriteUsed) {
			frameCounter++;
		}
		if (frameCounter > 5) {
			frameCounter = 0;
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = baseSprite;
			clickedSpriteUsed = false;
		}
	}
	
	void OnMouseDown ()
	{
		this.gameObject.GetComponent<SpriteRenderer> ().sprite = clickedSprite;
		clickedSpriteUsed = true;
		// Removing the editor window also removes the "compile" object, which lets playerScript
		// allow movement again.
		Destroy (universalFunctions.universalObjectSearch ("UserScriptWriter"));
	}
}
