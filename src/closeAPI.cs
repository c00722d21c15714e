using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is the script that allows the user to close the apiBook prompt to coding.
/// </summary>
public class closeAPI : MonoBehaviour
{
	
	void closeMenu(){
		// Destroys the first object whose name contains "apiBook"; if none exists, Destroy is
		// given null.
		Destroy (universalFunctions.universalObjectSearch ("apiBook"));
	}

	/// <summary>
	/// This function handles the user's permission for recieving code information.
	/// User clicks on the "Use" button which allows for the utilization of code into 
	/// the compile interface.
	/// </summary>
	void useSample(){
		// Takes the book's current text, so any edits the user made to the sample go into the
		// editor.
		string sample = universalFunctions.universalObjectSearch ("apiTextField").GetComponent<InputField> ().text;

		universalFunctions.universalObjectSearch ("MORPHbutton").GetComponent<MORPHbutton> ().codeInterfaceUseSample (sample);
	}

}
