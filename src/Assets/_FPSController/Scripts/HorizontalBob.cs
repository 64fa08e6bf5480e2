using UnityEngine;

public class HorizontalBob : MonoBehaviour
{
	public float bobbingSpeed = 4.5f;

	public float bobbingAmount = 0.03f;

	public float sprintBobbingSpeed = 6.5f;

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
		Transform cameraTransform = walker.CameraObj.transform;
		cameraTransform.position += cameraTransform.right * bob;
	}
}
