using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script handles clicking the "?" button. Once clicked, this instantiates the apiBook game
/// object. The apiBook is a user prompt on how some code should be written in the compile interface.
/// The user gives permission for what code should appear when the user requests for it, but no code
/// is written without permission.
/// </summary>
public class APIbutton : MonoBehaviour
{
		int frameCounter;
		
		public Sprite baseSprite;
		public Sprite clickedSprite;
		bool clickedSpriteUsed;
		
		public GameObject apiBook;


		void Start ()
		{
			
		}
	
		void Update ()
		{
				if (clickedSpriteUsed) {
						frameCounter++;
				}
				// The pressed sprite is shown for six frames, then the base sprite comes back.
				if (frameCounter > 5) {
						frameCounter = 0;
						this.gameObject.GetComponent<SpriteRenderer> ().sprite = baseSprite;
						clickedSpriteUsed = false;
				}
		}

		/// <summary>
		/// Changes the sprite to be clicked visually to the player.
		/// Instantiates the APIbook and sets its location. 
		/// </summary>
		void OnMouseDown ()
		{
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = clickedSprite;
				clickedSpriteUsed = true;

		// Opens only one book at a time; clicking again while it exists just flashes the button.
		if (universalFunctions.universalObjectSearch ("apiBook") == null) {
						// Renaming the prefab gives the clone a name containing "apiBook", which
						// closeMenu and the check above search for.
						apiBook.name = "apiBook";
						Instantiate (apiBook);
				
				// Searched after Instantiate so the text field inside the new book can be found by
				// name.
				universalFunctions.universalObjectSearch ("apiTextField").GetComponent<InputField> ().text = 
						"\n\tvoid OnTriggerEnter(Collider col){\n\tif(col.gameObject.name.Contains(\"player\")) {\n\t\t//Do Something\n\t\t}\n\t}";

				}
		}
}
