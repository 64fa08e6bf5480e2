using System.Collections;
using UnityEngine;

public class PainFade : MonoBehaviour
{
	public void FadeIn(Color color, float fadeLength)
	{
		StartCoroutine(Fade(color, fadeLength));
	}

	private IEnumerator Fade(Color color, float fadeLength)
	{
		GUITexture screen = GetComponent<GUITexture>();
		if (!screen)
		{
			screen = gameObject.AddComponent<GUITexture>();
			transform.position = new Vector3(0.5f, 0.5f, 1000f);
			transform.localScale = Vector3.one;
		}
		Color fade = color;
		float time = 0f;
		while (time < fadeLength)
		{
			fade.a = Mathf.Lerp(color.a, 0f, time / fadeLength);
			screen.color = fade;
			time += Time.deltaTime;
			yield return null;
		}
		Object.Destroy(gameObject);
	}
}
