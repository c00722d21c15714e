/*
 * Drives the scenes that Host.RegisterScenes builds through Host.Execute commands, then checks
 * object names, positions, component fields and the script files under StreamingAssets. The
 * engine's scene and input are static and shared, so each test registers and loads its own scene.
 * The compile test restores the file it overwrites.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each test drives the scenes that the host program builds, with its commands.</summary>
public class GameTests
{
	static GameObject Find (string name) => universalFunctions.universalObjectSearch (name);

	/// <summary>
	/// Matches names by substring, so clones such as PopUpWindow(Clone) count; prefabs are out of
	/// the scene and never count.
	/// </summary>
	static int Count (string name) => ((GameObject[]) GameObject.FindObjectsOfType (typeof (GameObject))).Count (o => o.name.Contains (name));

	static string Editor () => Find ("InputField").GetComponent<InputField> ().text;

	static string Script (string file) => Path.Combine (Application.streamingAssetsPath, file);

	static playerScript Player () => Find ("player").GetComponent<playerScript> ();

	static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Host.Execute (command);
	}

	static void Level ()
	{
		Host.RegisterScenes ();
		Engine.Load ("Level");
		// Input axes outlive Engine.Load, so a value left by an earlier test is reset; this
		// command also runs the frame in which every Level script gets Start.
		Run ("axis 0");
	}

	/// <summary>
	/// Three commands, three frames: MORPH opens the pop-up, OK arms selection, and clicking the
	/// object opens the editor.
	/// </summary>
	static void OpenEditor (string selected) => Run ("click MORPH", "click OK", "click " + selected);

	[Fact]
	public void TitleFadesInTextsInTurnAndSecondReturnLoadsLevel ()
	{
		Host.RegisterScenes ();
		Engine.Load ("Title");
		// With the key's own frame that makes 21 frames, by which o1 is partly faded in and o2 not
		// yet begun; 40 more take o1 past 0.99.
		Run ("key return", "frames 20");
		Assert.InRange (Find ("o1").GetComponent<Text> ().color.a, .1f, .9f);
		Assert.Equal (0, Find ("o2").GetComponent<Text> ().color.a);
		Run ("frames 40");
		Assert.True (Find ("o1").GetComponent<Text> ().color.a > .99f && Find ("o2").GetComponent<Text> ().color.a > 0);
		Run ("key return");
		Assert.NotNull (Find ("player"));
		Assert.Null (Find ("o1"));
	}

	[Fact]
	public void PlayerWalksJumpsOnlyFromGroundAndStaysWhileEditorIsOpen ()
	{
		Level ();
		var player = Find ("player").transform;
		Run ("axis 1", "frames 10");
		Assert.True (player.position.x > 1);
		// Axis 0 stops walking; z pressed on the ground starts a jump that is above y = 1 after 41
		// frames.
		Run ("axis 0", "key z", "frames 40");
		float height = player.position.y;
		Assert.True (height > 1);
		// A second z in the air gives no new jump: after its one frame the player is lower.
		Run ("key z");
		Assert.True (player.position.y < height);
		Run ("frames 60");
		Assert.Equal (0, player.position.y);
		OpenEditor ("moveableBlock");
		float x = player.position.x;
		Run ("axis -1", "frames 10");
		Assert.Equal (x, player.position.x);
	}

	[Fact]
	public void LavaSpendsHealthAndEndsTheGame ()
	{
		Level ();
		var player = Player ();
		// Walking left toward the lava at x = -3 for 41 frames must spend the health, remove the
		// player and leave one gameOver clone.
		Run ("axis -1", "frames 40");
		Assert.True (player.health <= 0);
		Assert.Null (Find ("player"));
		Assert.Equal (1, Count ("gameOver(Clone)"));
	}

	[Fact]
	public void LockedDoorOpensOnlyWithAKeyAndNoKeyLeft ()
	{
		Level ();
		Run ("axis 1", "frames 30");
		Assert.Equal ("Door is locked, you need a key", Find ("WindowText").GetComponent<Text> ().text);
		// Stepping out of the door's box and back makes Move fire OnTriggerEnter again, since it
		// forgets colliders left behind; a second entry still leaves one window.
		Run ("axis -1", "frames 10", "axis 1", "frames 10");
		Assert.Equal (1, Count ("PopUpWindow"));
		// A key in the inventory alone leaves the door shut; it opens once the scene's key object
		// is also destroyed, at the end of the next frame.
		Player ().inventory.Add ("key");
		Run ("axis -1", "frames 10", "axis 1", "frames 10");
		Assert.NotNull (Find ("lockedDoor"));
		GameObject.Destroy (Find ("key"));
		Run ("axis -1", "frames 10", "axis 1", "frames 10");
		Assert.Null (Find ("lockedDoor"));
	}

	[Fact]
	public void OkOnMorphPopUpArmsSelectionAndOnPlainPopUpOnlyCloses ()
	{
		Level ();
		Player ().createWindow ("plain", string.Empty);
		Run ("frames 1", "click OK");
		Assert.Null (Find ("PopUpWindow"));
		Assert.False (Find ("moveableBlock").GetComponent<selectableObject> ().morphInProcess);
		Run ("click MORPH");
		Assert.Equal ("Select An Object To Morph", Find ("WindowText").GetComponent<Text> ().text);
		Run ("click OK");
		Assert.Null (Find ("PopUpWindow"));
		Assert.True (Find ("moveableBlock").GetComponent<selectableObject> ().morphInProcess);
		Assert.True (Find ("key").GetComponent<selectableObject> ().morphInProcess);
	}

	[Fact]
	public void MorphHighlightsAndOpensTheSelectedObjectsFile ()
	{
		Level ();
		Run ("hover moveableBlock");
		Assert.Null (Find ("highlighter"));
		Run ("click MORPH", "click OK", "hover moveableBlock", "hover moveableBlock");
		Assert.Equal (1, Count ("highlighter"));
		Assert.Equal (Find ("moveableBlock").transform.position, Find ("highlighter").transform.position);
		Run ("leave moveableBlock");
		Assert.Null (Find ("highlighter"));
		Run ("click moveableBlock");
		Assert.Equal (File.ReadAllText (Script ("blockScript.cs")), Editor ());
		Run ("click CLOSE", "frames 1");
		OpenEditor ("key");
		Assert.Equal (File.ReadAllText (Script ("keyScript.cs")), Editor ());
	}

	[Fact]
	public void BookOpensOnceAndUsePastesItsSampleOnceInsideTheClass ()
	{
		Level ();
		OpenEditor ("moveableBlock");
		string before = Editor ();
		Run ("click APIbutton", "click APIbutton");
		Assert.Equal (1, Count ("apiBook"));
		string sample = Find ("apiTextField").GetComponent<InputField> ().text;
		Run ("click UseSample", "click UseSample");
		// Expected text is the editor's text up to its last closing brace, then the sample and a
		// new brace: "class A {", newline, "}" with sample S gives the sample just before that
		// brace, however often UseSample is clicked.
		Assert.Equal (before.Substring (0, before.LastIndexOf ('}')) + sample + "\n}", Editor ());
		Run ("click Close");
		Assert.Null (Find ("apiBook"));
	}

	[Fact]
	public void ResetGivesTheTemplateOfTheSelectedObjectsClass ()
	{
		Level ();
		foreach (var (selected, file) in new[] { ("moveableBlock", "blockScript.cs"), ("key", "keyScript.cs") }) {
			OpenEditor (selected);
			Run ("type InputField broken", "click RESET");
			// RESET gives the file's text without its final newline, hence the one added here.
			Assert.Equal (File.ReadAllText (Script (file)), Editor () + "\n");
			Run ("click CLOSE", "frames 1");
		}
	}

	[Fact]
	public void CompileSavesTheTextAndClosesTheEditor ()
	{
		// The test overwrites a shared asset, so it saves the file first and writes it back in
		// finally, even on failure.
		string file = Script ("blockScript.cs"), saved = File.ReadAllText (file);
		try {
			Level ();
			OpenEditor ("moveableBlock");
			Run ("type InputField public class blockScript {}", "click compile");
			Assert.Equal ("public class blockScript {}\n", File.ReadAllText (file));
			Assert.NotNull (Find ("runtime(Clone)"));
			Assert.Null (Find ("UserScriptWriter"));
			float x = Find ("player").transform.position.x;
			Run ("axis 1", "frames 5");
			Assert.True (Find ("player").transform.position.x > x);
		} finally {
			File.WriteAllText (file, saved);
		}
	}

	[Fact]
	public void CloseShutsTheEditorAndLeavesTheFile ()
	{
		Level ();
		string saved = File.ReadAllText (Script ("keyScript.cs"));
		OpenEditor ("key");
		Run ("type InputField changed", "click CLOSE");
		Assert.Null (Find ("UserScriptWriter"));
		Assert.Equal (saved, File.ReadAllText (Script ("keyScript.cs")));
	}

	[Fact]
	public void ClickedSpriteShowsForSixFrames ()
	{
		Level ();
		OpenEditor ("moveableBlock");
		Run ("frames 6");
		foreach (string button in new[] { "MORPHbutton", "APIbutton", "RESET" }) {
			var sprite = Find (button).GetComponent<SpriteRenderer> ();
			// Click plus four frames is five frames, still on the clicked sprite; the sixth frame
			// brings back the base one.
			Run ("click " + button, "frames 4");
			Assert.EndsWith ("clicked", sprite.sprite.name);
			Run ("frames 1");
			Assert.DoesNotContain ("clicked", sprite.sprite.name);
		}
	}

	[Fact]
	public void ButtonsAndWindowsStandAtTheirViewportPoints ()
	{
		Level ();
		OpenEditor ("moveableBlock");
		Player ().createWindow ("aligned", string.Empty);
		Run ("click APIbutton");
		// The camera sits at (0, 0, -10) with size 5 and aspect 16/9, so the viewport spans 160/9
		// wide and 10 high: (.05, .95, 1) maps to (-8, 4.5, -9), (0, 0, 1) to (-80/9, -5, -9).
		foreach (var (name, x, y) in new[] { ("MORPHbutton", .05f, .95f), ("APIbutton", .95f, .95f), ("apiBook", .75f, .5f), ("UserScriptWriter", .25f, .5f), ("PopUpWindow", 0f, 0f) })
			Assert.Equal (Camera.main.ViewportToWorldPoint (new Vector3 (x, y, 1)), Find (name).transform.position);
	}
}
