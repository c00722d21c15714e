// Stand-in for Unity's UI components and for the scene-fade asset's Initiate class, neither of
// which is on these machines. Nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class InputField : Component
	{
		public string text = string.Empty;
	}

	/// <summary>A click calls the named method on the target script, private included.</summary>
	public class Button : Component
	{
		public Component target;
		public string method;

		void OnMouseDown () => Engine.Send (target, method);
	}
}

/// <summary>Loads the named scene at once; no fade is drawn.</summary>
public static class Initiate
{
	public static void Fade (string scene, Color color, float multiplier) => Engine.Load (scene);
}
