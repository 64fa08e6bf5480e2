// Stand-in for Unity's immediate-mode GUI (OnGUI): nothing is drawn; each label is recorded in GUI.drawn
// ("Label: text"), which the host reads.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>Host side: what OnGUI drew this frame, one entry a control ("Label: text").</summary>
		public static readonly List<string> drawn = new List<string>();
		public static Color color = Color.white;

#pragma warning disable CA2255 // the engine stand-in hooks itself into the frame loop when it loads
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Hook() { Engine.guiBegin += Begin; }

		// before OnGUI each frame: forget the last frame's drawing
		static void Begin() { drawn.Clear(); }

		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }
	}
}
