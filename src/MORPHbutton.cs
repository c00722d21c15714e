using UnityEngine;
using System.IO;
using UnityEngine.UI;
/// <summary>
/// This script houses all functionality for the MORPH button. The MORPH button allows the user to clone
/// the pop up window. This prompts the user to click on an object. If the user clicks on a said object. The
/// MORPH button calls the codeInterface() function which calls the file directory and grabs the text in the
/// source file and places that into the text field of an instantiated object. This is the code interface for
/// the user that appears in the middle of the screen.
/// </summary>
public class MORPHbutton : MonoBehaviour
{
		int frameCounter;
		public string path = string.Empty;

		public Sprite baseSprite;
		public Sprite clickedSprite;
		bool clickedSpriteUsed;

		/// <summary>
		/// Set when the morph prompt opens and cleared once neither a pop-up nor an editor window
		/// exists, so only one morph flow runs at a time.
		/// </summary>
		bool elementExists;

		public GameObject popUpWindow;
		public GameObject objectList;
		public GameObject selectedObj;

		void Start ()
		{
			
		}
	
		void Update ()
		{
				if (universalFunctions.universalObjectSearch ("UserScriptWriter") == null && universalFunctions.universalObjectSearch ("PopUpWindow") == null) {
						elementExists = false;
				}
				if (clickedSpriteUsed) {
						frameCounter++;
				}
				if (frameCounter > 5) {
						frameCounter = 0;
						this.gameObject.GetComponent<SpriteRenderer> ().sprite = baseSprite;
						clickedSpriteUsed = false;
				}
		}

		/// <summary>
		/// When the "MORPH" button is clicked, instantiate a PopupWindow prefab.
		/// </summary>
		void OnMouseDown ()
		{
				
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = clickedSprite;
				clickedSpriteUsed = true;

		if (elementExists == false) {
					/*
					 * Accesses every morphable object that has the script "selectorObject" attached to it
					 * and allows the morphingSystem to set the object to be morphed in process.
					 */
					popUpWindow.GetComponent<PopUpWindowScript> ().text = "Select An Object To Morph";
					popUpWindow.GetComponent<PopUpWindowScript> ().type = "morph";
					Instantiate (popUpWindow);
					elementExists = true;
				}
		}

		public void morphingSystem ()
		{
			
		// Enables selection on only the first object whose name contains each word; both must
		// exist or this throws.
		universalFunctions.universalObjectSearch ("moveableBlock").GetComponent<selectableObject> ().morphInProcess = true;
		universalFunctions.universalObjectSearch ("key").GetComponent<selectableObject> ().morphInProcess = true;
		}

		public void codeInterface ()
		{
				/*
				 * The user has selected an object and allows the codeInterface to happen
				 * Accesses every morphable object that has the script "selectorObject" attached to it
				 * and sets the bool morphInProcess over this game object's script to be false so that 
				 * the game cannot morph the object while the code interface is open
				 */
				universalFunctions.universalObjectSearch ("moveableBlock").GetComponent<selectableObject> ().morphInProcess = false;
				universalFunctions.universalObjectSearch ("key").GetComponent<selectableObject> ().morphInProcess = false;
				// The prefab is renamed before cloning so CLOSEbutton, COMPILEbutton and Update
				// can find the clone by name.
				objectList.name = "UserScriptWriter";
				Instantiate (objectList);
				// Reset on every call so the file name is not appended to a previous path.
				path = Application.streamingAssetsPath;
				/*
				 * The user gets the cs file through the global file path stored into a string
				 * the name of the file is always going to be the object name that had MORPH function called
				 * on it. SO in order to get the correct file, check the names of the attached object
				 * and create a string path that reveals the file directory for that specific file
				 */
				if (selectedObj.name.Contains ("moveableBlock")) {
						path = path + "/blockScript.cs";
				} else if (selectedObj.name.Contains ("key")) {
						path = path + "/keyScript.cs";
				}
				//STREAM READER GETS TEXT FROM LOCAL FILE AND PASTES TEXT INTO THE "InputField" OBJECT
				StreamReader sr = new StreamReader (@path);
				universalFunctions.universalObjectSearch ("InputField").GetComponent<InputField> ().text = sr.ReadToEnd ();
				sr.Close ();
	
		}

		public void codeInterfaceUseSample(string sample){

			//Check if the sample is already within the text
			string original = universalFunctions.universalObjectSearch ("InputField").GetComponent<InputField> ().text;
				// Skips the insert if the exact sample text is already present, so repeated clicks
				// do not duplicate it.
				if (!original.Contains (sample)) {
						// The sample goes before the last closing brace, i.e. inside the class;
						// the text must contain a '}' or LastIndexOf gives -1 and Substring
						// throws.
						string newText = original.Substring (0, original.LastIndexOf ('}'));
						newText = newText + sample + "\n}";
						universalFunctions.universalObjectSearch ("InputField").GetComponent<InputField> ().text = newText;
				}

		}

}
