// Stand-in for Unity's KeyCode: the keys the game reads, and the mouse buttons.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Space = 32, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha9 = 57, LeftBracket = 91, RightBracket = 93,
		A = 97, B = 98, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, K = 107, L = 108, Q = 113, R = 114, S = 115, W = 119,
		Escape = 27, KeypadMinus = 269, KeypadPlus = 270, F1 = 282, LeftShift = 304, LeftControl = 306, LeftAlt = 308,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327
	}
}
