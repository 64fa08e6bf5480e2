// Stand-in for NGUI 3.x UIButton and EventDelegate. NGUI's UICamera sends OnClick to the clicked object; the
// button then runs its onClick list. The host clicks with UIButton.Click(name) (not NGUI's: there is no mouse); the
// pointer is over the button it clicks, so UICamera's OnHover comes first.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public void Execute() { if (callback != null) callback(); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
			return null;
		foreach (EventDelegate d in list)
			if (d.callback == callback)
				return d;
		EventDelegate made = new EventDelegate(callback);
		list.Add(made);
		return made;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToArray())
			d.Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f);
	public List<EventDelegate> onClick = new List<EventDelegate>();
	Color defaultCol;
	bool initDone;

	// the color the target widget has at rest; read from it the first time it is needed
	public Color defaultColor
	{
		get { Init(); return defaultCol; }
		set { Init(); defaultCol = value; }
	}

	void Init()
	{
		if (initDone)
			return;
		initDone = true;
		if (tweenTarget == null)
			tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null)
			defaultCol = w.color;
	}

	// the target widget takes the resting color, or the disabled one (no tween: immediate)
	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		Init();
		UIWidget w = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
		if (w != null)
			w.color = shouldBeEnabled ? defaultCol : disabledColor;
	}

	void OnClick()
	{
		if (isActiveAndEnabled)
			EventDelegate.Execute(onClick);
	}

	static GameObject hovered;

	/// <summary>Host side: a click on the active object of that name, as NGUI's UICamera gives it (OnHover, then
	/// OnClick, which runs the UIButton's onClick list). False when no active object has that name.</summary>
	public static bool Click(string objectName)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null)
			return false;
		// the pointer moves onto the button first: the one it leaves gets OnHover(false), this one OnHover(true)
		if (hovered != go)
		{
			if (hovered != null)
				hovered.SendMessage("OnHover", false, SendMessageOptions.DontRequireReceiver);
			hovered = go;
			go.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
		}
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
