// Stand-in for NGUI 3.x NGUITools: the helpers the game builds its server list with.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// a child named after the widget type ("Sprite", "Label"), 100 x 100, drawn above the parent's widgets
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		GameObject child = AddChild(go);
		string type = typeof(T).Name;
		child.name = type.StartsWith("UI") ? type.Substring(2) : type;
		T widget = child.AddComponent<T>();
		widget.width = 100;
		widget.height = 100;
		widget.depth = depth;
		return widget;
	}

	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
			depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	// a trigger BoxCollider around the widgets under go, in go's space
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null)
		{
			box = go.AddComponent<BoxCollider>();
			box.isTrigger = true;
		}
		Vector3 min = Vector3.zero, max = Vector3.zero;
		bool any = false;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
			for (int i = 0; i < 4; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? -w.width * 0.5f : w.width * 0.5f, (i & 2) == 0 ? -w.height * 0.5f : w.height * 0.5f, 0f);
				Vector3 p = go.transform.InverseTransformPoint(w.transform.TransformPoint(corner));
				min = any ? Vector3.Min(min, p) : p;
				max = any ? Vector3.Max(max, p) : p;
				any = true;
			}
		box.center = (min + max) * 0.5f;
		box.size = new Vector3(max.x - min.x, max.y - min.y, 0f);
		return box;
	}
}
