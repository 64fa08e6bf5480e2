// Stand-in for Unity's immediate-mode GUI (OnGUI): nothing is drawn; each control is recorded in GUI.drawn
// ("Label: text", "Button: text"), which the host reads; the host clicks a button by its text with GUI.Click.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>Host side: what OnGUI drew this frame, one entry a control ("Label: text", "Button: text").</summary>
		public static readonly List<string> drawn = new List<string>();
		static string clicked, clicking;
		public static Color color = Color.white;

#pragma warning disable CA2255 // the engine stand-in hooks itself into the frame loop when it loads
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Hook() { Engine.guiBegin += Begin; }

		// before OnGUI each frame: forget the last frame's drawing; a click the host made becomes this frame's
		static void Begin()
		{
			drawn.Clear();
			clicking = clicked;
			clicked = null;
		}

		/// <summary>Host side: the OnGUI button with this text returns true once, in the next frame.</summary>
		public static void Click(string text) { clicked = text; }

		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }
		public static bool Button(Rect position, string text)
		{
			drawn.Add("Button: " + text);
			if (clicking != text)
				return false;
			clicking = null;
			return true;
		}
	}
}
