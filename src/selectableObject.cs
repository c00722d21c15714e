using UnityEngine;

/// <summary>
/// This script is attached to object that are designated as being morphable. Whenever a user hovers over an object with this
/// script attached to it, the user is signaled with a highlighter of an object. The highlighter is attached so that this
/// game object is in clear view. When objects with this script are morphed, the morphInProcess boolean controls whether or
/// not the game engine will focus on this object being morphed. morphInProcess means that the key or mouse is being held
/// down and the object's script is not open in the code editor.
/// </summary>
public class selectableObject : MonoBehaviour
{
		GameObject morphB; //The MORPH button is referenced
		public GameObject highlighter; //The highlighter is referenced
		public bool morphInProcess; //Boolean to control if morph is in process

		void Start ()
		{
				//Finds the MORPH button and saves it within a variable
				morphB = universalFunctions.universalObjectSearch ("MORPHbutton"); 
		}
	
		void OnMouseOver ()
		{
				//If the MORPH process is underway and no other highlighter exists, instantiate one
				if (universalFunctions.universalObjectSearch ("highlighter") == null && morphInProcess) {
						// The prefab is renamed so the clone carries a name the search above and
						// OnMouseExit can find.
						highlighter.name = "highlighter";
						Instantiate (highlighter, this.gameObject.transform.position, Quaternion.identity);
				}
		}

		void OnMouseExit ()
		{
				// Removes whichever object name contains "highlighter"; if none exists, Destroy is
				// given null.
				Destroy (universalFunctions.universalObjectSearch ("highlighter")); //Remove highlighter after mouse stops hovering over object
		}

		void OnMouseDown ()
		{
		/*
		 * If object is MORPHed, set a field with a gameobject variable inside MORPHbutton.cs and reference the object
		 * that is calling this function
		 */
				if (morphInProcess) {
						// The selection must be stored before codeInterface runs, because
						// codeInterface reads selectedObj to pick the file path.
						morphB.GetComponent<MORPHbutton> ().selectedObj = this.gameObject;
						morphB.GetComponent<MORPHbutton> ().codeInterface ();
				}

		}
}
