using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is the script for the compile button. When clicked, this button will take the text given
/// by the user in the compile interface and save it into the correct file path that it is supposed to 
/// be. This button will also instantiate the runtime object.
/// </summary>
public class COMPILEbutton : MonoBehaviour
{
	
	int frameCounter;
	public string path = string.Empty;
	
	public string userScript;
	public string sourceFile;

	public GameObject selectedObj;
	
	public Sprite baseSprite;
	public Sprite clickedSprite;
	bool clickedSpriteUsed;

	public GameObject runtime;

	void Start ()
	{
		// Reads MORPHbutton state on Start, so this object must be created after codeInterface has
		// set selectedObj and path.
		selectedObj = universalFunctions.universalObjectSearch ("MORPHbutton").GetComponent<MORPHbutton> ().selectedObj;
		path = universalFunctions.universalObjectSearch ("MORPHbutton").GetComponent<MORPHbutton> ().path;

		// sourceFile stays null for names matching neither branch; RESETbutton takes a substring
		// of it.
		if (selectedObj.name.Contains ("moveableBlock")) {
			sourceFile = "blockScript.cs";
		} else if (selectedObj.name.Contains ("key")) {
			sourceFile = "keyScript.cs";
		}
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

		userScript = universalFunctions.universalObjectSearch ("InputField").GetComponent<InputField> ().text;

				//Rewrites text to be compiled in the .cs file
				File.WriteAllText (path, string.Empty);
				System.IO.StreamWriter file = new System.IO.StreamWriter (@path, true);
				file.WriteLine (userScript);
		
				//Close the streamwriter, compile the file and destroy the compile window!
				file.Close ();
				// runtime is created only after the file is closed, so the saved text is complete
				// on disk.
				Instantiate (runtime);
				Destroy (universalFunctions.universalObjectSearch ("UserScriptWriter"));
	}
}
