// Stand-in for Unity's Input: keys, mouse buttons and axes are held by the host (example/ or a test), not read from a device.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static int heldFrame;

		/// <summary>Host side: press (true) or release (false) a key or mouse button from the next frame on.</summary>
		public static void Set(KeyCode key, bool pressed)
		{
			if (!Fresh)
			{
				down.Clear();
				up.Clear();
			}
			if (pressed && held.Add(key))
				down.Add(key);
			if (!pressed && held.Remove(key))
				up.Add(key);
			heldFrame = Time.frameCount + 1;
		}
		/// <summary>Host side: the value an axis (Horizontal, Vertical, Mouse X ...) reads from the next frame on.</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); }
		static bool Fresh { get { return Time.frameCount <= heldFrame; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Fresh && down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Fresh && up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Parse(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
		public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
		public static float GetAxis(string name) { return GetAxisRaw(name); }
		// as Unity's default input settings: Horizontal and Vertical follow the A/D and W/S keys unless the host set them
		public static float GetAxisRaw(string name)
		{
			float v;
			if (axes.TryGetValue(name, out v))
				return v;
			if (name == "Horizontal")
				return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
			if (name == "Vertical")
				return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
			return 0;
		}

		static KeyCode Parse(string name)
		{
			KeyCode k;
			return System.Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None;
		}
	}
}
