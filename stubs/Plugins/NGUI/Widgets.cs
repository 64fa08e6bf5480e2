// Stand-in for NGUI 3.x widgets (UIWidget, UILabel, UISprite, UIAtlas): plain holders of what the game sets
// (text, sprite, color, size, depth); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;

	public float alpha { get { return color.a; } set { color.a = value; } }

	// NGUI: rounds the position to whole pixels and resets the scale to 1
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(Mathf.Sign(s.x), Mathf.Sign(s.y), 1f);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public Font trueTypeFont;

	// NGUI 3 keeps lineWidth as the old name of width
	public int lineWidth { get { return width; } set { width = value; } }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UIAtlas : MonoBehaviour { }
