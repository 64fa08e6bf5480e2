using UnityEngine;

public class VerticalBob : MonoBehaviour
{
	public float bobbingSpeed = 9f;

	public float bobbingAmount = 0.04f;

	public float sprintBobbingSpeed = 13f;

	private float timer;

	private float bob;

	private void LateUpdate()
	{
		FPSRigidBodyWalker walker = GetComponent<FPSRigidBodyWalker>();
		if (walker.groundedProtected == 1 && (walker.inputX != 0f || walker.inputY != 0f))
		{
			timer += Time.deltaTime * (walker.sprintActive ? sprintBobbingSpeed : bobbingSpeed);
			timer = Mathf.Repeat(timer, Mathf.PI * 2f);
			bob = Mathf.Sin(timer) * bobbingAmount;
		}
		else
		{
			timer = 0f;
			bob = Mathf.Lerp(bob, 0f, Time.deltaTime * bobbingSpeed);
		}
		walker.CameraObj.transform.position += Vector3.up * bob;
	}
}
