/*
 * Switches a light's detail by main-camera distance. Within 20 units it enables the light, or soft
 * shadows when _shadows is set; beyond that it disables them, but only while Network.PLAYER
 * exists.
 */
using UnityEngine;

public class LodLight : MonoBehaviour
{
	public bool _shadows = false;
	float updateTimer;
	
	void Update()
	{
		if (Time.time > updateTimer + 1f && Camera.main)
		{
			float dist = Vector3.Distance(Camera.main.transform.position, transform.position);
			if (dist < 20f)
			{
				if (_shadows)
					GetComponent<Light>().shadows = LightShadows.Soft;
				else
					GetComponent<Light>().enabled = true;
			}
			else if (Network.PLAYER)
			{
				if (_shadows)
					GetComponent<Light>().shadows = LightShadows.None;
				else
					GetComponent<Light>().enabled = false;
			}
			// The next check waits until updateTimer + 1, so it comes 1.5 to 2.5 seconds from now.
			updateTimer = Time.time + Random.Range(0.5f, 1.5f);
		}
	}
}
