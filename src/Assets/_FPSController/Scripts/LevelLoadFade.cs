using System.Collections;
using UnityEngine;

public class LevelLoadFade : MonoBehaviour
{
	public float fadeTime = 0.5f;

	public void FadeAndLoadLevel(Color color, float fadeLength)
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
		float edge = Mathf.Min(fadeTime, fadeLength);
		Color fade = color;
		float time = 0f;
		while (time < edge)
		{
			fade.a = color.a * time / edge;
			screen.color = fade;
			time += Time.deltaTime;
			yield return null;
		}
		screen.color = color;
		yield return new WaitForSeconds(fadeLength);
		time = 0f;
		while (time < edge)
		{
			fade.a = color.a * (1f - time / edge);
			screen.color = fade;
			time += Time.deltaTime;
			yield return null;
		}
		Object.Destroy(gameObject);
	}
}
