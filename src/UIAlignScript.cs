using UnityEngine;

/// <summary>
/// Attach to any object that will allow for the dynamic alignment of UI components.
/// </summary>
public class UIAlignScript : MonoBehaviour
{
		void Start ()
		{
			
		}
	
		void Update ()
		{
			// Reapplied every frame so the button stays pinned to a screen corner when the camera
			// moves.
			if(this.gameObject.name.Contains("APIbutton")){
				// Viewport (0.95, 0.95) is the top-right corner, one unit in front of the camera.
				this.gameObject.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(.95f, .95f, 1.0f)); //Sets the position of this game object
			}
			if(this.gameObject.name.Contains("MORPHbutton")){
				// Viewport (0.05, 0.95) is the top-left corner.
				this.gameObject.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(.05f, .95f, 1.0f)); //Sets the position of this game object
			}
			if(this.gameObject.name.Contains("apiBook")){
				// The book sits on the right half, centred vertically, beside the editor window.
				this.gameObject.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(.75f, .5f, 1.0f)); //Sets the position of this game object
			}
			if(this.gameObject.name.Contains("UserScriptWriter")){
				// The editor window sits on the left half, centred vertically.
				this.gameObject.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(.25f, .5f, 1.0f)); //Sets the position of this game object
			}
			if(this.gameObject.name.Contains("PopUpWindow")){
				// Viewport (0, 0) is the bottom-left corner of the screen.
				this.gameObject.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(.0f, .0f, 1.0f));
			}
			
		}//End of Update Function
}
