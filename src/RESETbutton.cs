using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reset Button. 
/// This button takes a string and stylizes it and places into the the code interface.
/// </summary>
public class RESETbutton : MonoBehaviour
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
		}//End of Update function
		
		void OnMouseDown ()
		{
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = clickedSprite;
				clickedSpriteUsed = true;

			//Sets code interface back to its default state and save the name of the class.
			string originalScriptName = universalFunctions.universalObjectSearch ("compile").GetComponent<COMPILEbutton>().
			sourceFile.Substring(0, universalFunctions.universalObjectSearch ("compile").GetComponent<COMPILEbutton>().
			sourceFile.Length-3);
			
			//Replace the text of the code interface with a default class template
			universalFunctions.universalObjectSearch ("InputField").GetComponent<InputField> ().text = "using System.Collections;\n" +
            "using System.Collections.Generic;\nusing UnityEngine;\n\npublic class " + originalScriptName + " : MonoBehaviour {\n\t\n\t//use for initialization\n\tvoid Start(){\n\t\t\n\t}\n\t\n\t" +
			"// Update is called once per frame\n\tvoid Update () {\n\t\t\n\t}\n}";
			
		}//End of OnMouseDown()
}
