using UnityEngine;

/// <summary>
/// This script houses all repeated functions that can be called on other scripts at any time.
/// </summary>
public class universalFunctions : MonoBehaviour {

	/// <summary>
	/// Returns the first object whose name contains obj_name, not an exact match, or null if none
	/// does. Scans every object in the scene on each call.
	/// </summary>
	public static GameObject universalObjectSearch(string obj_name){
		//Find all objects in the scene
		GameObject[] gos = (GameObject[]) FindObjectsOfType (typeof(GameObject));

		//Iterate through all objects in the scene
		for (int i = 0; i < gos.Length; i++) {
			//if one of the objects names matches the string requested from the user,
			//init the game object and return it
			if (gos [i].name.Contains (obj_name)) {
				return gos [i]; //return game object

			} else {
				continue; //continue iteration
			}
		}
		return null;//return no game object if one is not found
	}
}
