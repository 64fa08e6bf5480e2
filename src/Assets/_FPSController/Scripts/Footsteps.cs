using UnityEngine;

public class Footsteps : MonoBehaviour
{
	public AudioClip[] dirtSteps;

	public AudioClip[] woodSteps;

	public AudioClip[] metalSteps;

	public AudioClip[] waterSteps;

	public AudioClip[] stoneSteps;

	public AudioClip[] snowSteps;

	public AudioClip dirtLand;

	public AudioClip woodLand;

	public AudioClip metalLand;

	public AudioClip waterLand;

	public AudioClip stoneLand;

	public AudioClip snowLand;

	public float footstepVolume = 0.5f;

	[HideInInspector]
	public string materialType = string.Empty;

	public void FootstepSfx()
	{
		AudioClip[] steps;
		switch (materialType)
		{
		case "Wood":
			steps = woodSteps;
			break;
		case "Metal":
		case "Prostrel":
			steps = metalSteps;
			break;
		case "Water":
			steps = waterSteps;
			break;
		case "Stone":
			steps = stoneSteps;
			break;
		case "Snow":
			steps = snowSteps;
			break;
		default:
			steps = dirtSteps;
			break;
		}
		if (steps != null && steps.Length > 0)
		{
			AudioSource.PlayClipAtPoint(steps[Random.Range(0, steps.Length)], transform.position, footstepVolume);
		}
	}
}
