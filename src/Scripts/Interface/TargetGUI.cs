/*
 * On every OnGUI pass, centres a 64-pixel GUITexture marker on the static target's screen position
 * and labels it with TARGET_TEXT and the camera distance, truncated to an int. With no target, or
 * while control is off, the marker shrinks to zero size.
 */
using UnityEngine;

public class TargetGUI : MonoBehaviour {

	public static GameObject target;
	public static string TARGET_TEXT = "НАЙТИ И УНИЧТОЖИТЬ";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI () {

		if (BaseLogic._control && target) {

			Vector3 tempPos = Camera.main.WorldToScreenPoint(target.transform.position);
			Vector3 tempPos2 = Camera.main.transform.InverseTransformPoint(target.transform.position);

			// Only targets in front of the camera (positive camera-local z) are drawn; otherwise
			// the marker keeps its last rectangle.
			if (tempPos2.z > 0) {
				GUI.color = new Color(1f, 1f, 1f, 1f);
				Rect labelPos = new Rect(tempPos.x + 60, Screen.height - tempPos.y - 20, 160, 50);
				GetComponent<GUITexture>().pixelInset = new Rect(tempPos.x - 32, tempPos.y - 32, 64, 64);
				float distance = Vector3.Distance(Camera.main.transform.position, target.transform.position);
				GUI.Label (labelPos, TARGET_TEXT + "\n" + (int)distance + " М.");
			}

		}else{
			GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 0, 0);
		}
	}
}
