// Stand-in for Unity's Screen and Cursor: the window's size and mode as the game sets them (1280x720 by default).
namespace UnityEngine
{
	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool fullScreen, lockCursor;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class Cursor { public static bool visible = true; }
}
