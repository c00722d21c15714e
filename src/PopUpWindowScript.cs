using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This script houses all functionality for the pop up window. This object is referenced as a prefab. The pop up window
/// is a window that communicates information to the player about any functions that are being made. The window also communicates
/// information about the different parts of compiling a code sequence.
/// </summary>
public class PopUpWindowScript : MonoBehaviour
{
		GameObject WindowText; //GameObject is the text used in the pop up window
		public string text = string.Empty;//Any text to be put into the pop up window
		public string type = string.Empty; //What type of window is this? Morph, save, etc..

		void Start ()
		{
			// Takes the first object whose name contains "WindowText", so only one pop-up should
			// exist at a time.
			WindowText = universalFunctions.universalObjectSearch ("WindowText");

			WindowText.GetComponent<Text> ().text = text;
	
		}
	
		void Update ()
		{
			
		}

		/// <summary>
		/// Closes the window depending on the type of window that it is.
		/// </summary>
		void closeWindow ()
		{
				// Only a "morph" window arms object selection when it closes; other types just
				// close.
				if (type == "morph") {
			universalFunctions.universalObjectSearch ("MORPHbutton").GetComponent<MORPHbutton> ().morphingSystem ();
				}
				Destroy (this.gameObject);
		}
}
