// The host's part, which Unity plays in the game: registers the Title and Level scenes with the
// engine stand-in, builds their objects in code, feeds the player's input from standard input as
// commands and, after each, prints what the scene shows (a text stand-in for the renderer).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Runs one frame before the first print so the title scripts have had Start, then executes and
	/// prints each line until input ends or a line trims to quit.
	/// </summary>
	public static void Main ()
	{
		RegisterScenes ();
		Engine.Load ("Title");
		Engine.Frame ();
		Print ();
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Execute (line);
			Print ();
		}
	}

	/// <summary>Runs one command, then the frames it asks for.</summary>
	public static void Execute (string line)
	{
		// Splitting into at most three parts keeps the rest of the line in words[2], spaces
		// included, so "type InputField a b" types "a b"; a blank line falls to default.
		string[] words = line.Trim ().Split (' ', 3);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		GameObject target = arg == string.Empty ? null : universalFunctions.universalObjectSearch (arg);
		// Each handled command runs one frame unless frames sets the count; a pressed key is down
		// only for that first frame, because Frame clears pressed keys at its end.
		int frames = 1;
		switch (words[0]) {
		case "key" when arg != string.Empty:
			Input.PressKey (arg);
			break;
		case "axis" when float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
			Input.SetAxis ("Horizontal", value);
			break;
		// On bad input TryParse leaves frames at 0, but the guard fails and default returns;
		// frames 0 or a negative count runs no frame.
		case "frames" when int.TryParse (arg, out frames):
			break;
		case "click" when target != null:
			target.SendMessage ("OnMouseDown");
			break;
		case "hover" when target != null:
			target.SendMessage ("OnMouseOver");
			break;
		case "leave" when target != null:
			target.SendMessage ("OnMouseExit");
			break;
		// Backslash-n and backslash-t in the typed text become a real newline and tab, the reverse
		// of the escaping Print does.
		case "type" when target?.GetComponent<InputField> () is InputField field:
			field.text = (words.Length > 2 ? words[2] : string.Empty).Replace ("\\n", "\n").Replace ("\\t", "\t");
			break;
		default:
			// An unknown command, a bad number, or a click, hover, leave or type whose target is
			// null prints the usage and returns without running a frame.
			Console.WriteLine ("not understood: " + line + " (key K, axis V, frames N, click/hover/leave NAME, type NAME TEXT, quit)");
			return;
		}
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
	}

	/// <summary>Each live object's name and position, with its sprite, text and alpha, or input text.</summary>
	public static void Print ()
	{
		Console.WriteLine ("--");
		// Only objects still in the scene are listed, in the order they were made, so prefabs
		// taken out by Engine.Prefab never print.
		foreach (GameObject shown in GameObject.FindObjectsOfType (typeof (GameObject))) {
			string line = shown.name + " " + shown.transform.position;
			if (shown.GetComponent<SpriteRenderer> () is SpriteRenderer sprite)
				line += " sprite " + sprite.sprite?.name;
			if (shown.GetComponent<Text> () is Text text)
				line += $" text \"{text.text}\" alpha {text.color.a:0.0}";
			if (shown.GetComponent<InputField> () is InputField field)
				line += " input \"" + field.text.Replace ("\n", "\\n").Replace ("\t", "\\t") + "\"";
			Console.WriteLine (line);
		}
	}

	/// <summary>The objects of each scene, with the names, components and inspector values that the scripts look up.</summary>
	public static void RegisterScenes ()
	{
		// Each builder runs on Engine.Load after the scene is cleared, so every object is made
		// afresh; the four letter labels share y = 1.
		Engine.Register ("Title", () => {
			var title = Make ("titleScreen").AddComponent<titleScreenScript> ();
			title.o1 = Label ("o1", "O", -2);
			title.o2 = Label ("o2", "O", -1);
			title.p = Label ("p", "P", 0);
			title.p_lym_r_her = Label ("p_lym_r_her", "lym r her", 2);
			title.levelLoadText = Label ("levelLoadText", "Press Return", 0, -2);
		});
		Engine.Register ("Level", () => {
			Make ("Main Camera").AddComponent<Camera> ().transform.position = new Vector3 (0, 0, -10);
			// Made and at once taken out of the scene, these stay only as assets that scripts
			// clone.
			var gameOver = Engine.Prefab (Make ("gameOver"));
			var highlighter = Engine.Prefab (Make ("highlighter"));
			var runtime = Engine.Prefab (Make ("runtime"));

			// Children must be parented before Engine.Prefab, which takes out only the children
			// the object has when it is called.
			var popUpWindow = Make ("PopUpWindow");
			var window = popUpWindow.AddComponent<PopUpWindowScript> ();
			popUpWindow.AddComponent<UIAlignScript> ();
			Make ("WindowText", parent: popUpWindow).AddComponent<Text> ();
			// The target is the window's own script, so when the window is cloned, Clone points
			// the copied button at the copied script.
			UIButton ("OK", window, "closeWindow");
			Engine.Prefab (popUpWindow);

			var objectList = Make ("objectList");
			objectList.AddComponent<UIAlignScript> ();
			Make ("InputField", parent: objectList).AddComponent<InputField> ();
			SpriteButton<COMPILEbutton> (Make ("compile", parent: objectList), "COMPILE").runtime = runtime;
			SpriteButton<CLOSEbutton> (Make ("CLOSE", parent: objectList), "CLOSE");
			SpriteButton<RESETbutton> (Make ("RESET", parent: objectList), "RESET");
			Engine.Prefab (objectList);

			var apiBook = Make ("apiBook");
			var book = apiBook.AddComponent<closeAPI> ();
			apiBook.AddComponent<UIAlignScript> ();
			Make ("apiTextField", parent: apiBook).AddComponent<InputField> ();
			UIButton ("Close", book, "closeMenu");
			UIButton ("UseSample", book, "useSample");
			Engine.Prefab (apiBook);

			var player = Make ("player").AddComponent<playerScript> ();
			player.gameObject.AddComponent<CharacterController> ();
			player.inventory = new List<string> ();
			player.popUpWindow = popUpWindow;
			player.gameOver = gameOver;
			// Colliders are unit boxes, so the player, walking on y = 0 from x = 0, enters the
			// lava within 0.5 of x = -3 and the door within 0.5 of x = 3.
			Make ("lava", -3).AddComponent<Collider> ();
			Make ("lockedDoor", 3).AddComponent<Collider> ();
			foreach (var (name, x) in new[] { ("moveableBlock", -1f), ("key", 1f) }) {
				var selectable = Make (name, x, 2);
				selectable.AddComponent<Collider> ();
				selectable.AddComponent<selectableObject> ().highlighter = highlighter;
			}

			var morph = SpriteButton<MORPHbutton> (Make ("MORPHbutton"), "MORPH");
			morph.gameObject.AddComponent<UIAlignScript> ();
			morph.popUpWindow = popUpWindow;
			morph.objectList = objectList;
			var api = SpriteButton<APIbutton> (Make ("APIbutton"), "?");
			api.gameObject.AddComponent<UIAlignScript> ();
			api.apiBook = apiBook;
		});
	}

	/// <summary>
	/// SetParent only records the child for Prefab and Clone; a child made here stays at (0, 0, 0)
	/// whatever its parent's position.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var made = new GameObject (name);
		made.transform.position = new Vector3 (x, y, 0);
		if (parent != null)
			made.transform.SetParent (parent.transform);
		return made;
	}

	static GameObject Label (string name, string text, float x, float y = 1)
	{
		var label = Make (name, x, y);
		label.AddComponent<Text> ().text = text;
		return label;
	}

	/// <summary>A UI button under the script's object, wired as the inspector wires one: a click calls the method on the script.</summary>
	static void UIButton (string name, Component script, string method)
	{
		var button = Make (name, parent: script.gameObject).AddComponent<Button> ();
		button.target = script;
		button.method = method;
	}

	/// <summary>A button script with blank placeholder sprites, a base and a clicked one.</summary>
	static T SpriteButton<T> (GameObject button, string sprite) where T : MonoBehaviour
	{
		var script = button.AddComponent<T> ();
		var baseSprite = new Sprite { name = sprite };
		// T needs public fields named baseSprite and clickedSprite: GetField gives null for a
		// missing one and SetValue then throws. For MORPH the sprites are named MORPH and MORPH
		// clicked.
		typeof (T).GetField ("baseSprite").SetValue (script, baseSprite);
		typeof (T).GetField ("clickedSprite").SetValue (script, new Sprite { name = sprite + " clicked" });
		button.AddComponent<SpriteRenderer> ().sprite = baseSprite;
		return script;
	}
}
