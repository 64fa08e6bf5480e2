using UnityEngine;

public class CharacterControl : MonoBehaviour
{
	[HideInInspector]
	public bool sprinting;

	private void Update()
	{
		Animator animator = GetComponent<Animator>();
		if (animator)
		{
			animator.SetBool("Run", sprinting);
		}
	}

	private void Crouch()
	{
		Animator animator = GetComponent<Animator>();
		if (animator)
		{
			animator.SetBool("Crouched", true);
		}
	}

	private void Stand()
	{
		Animator animator = GetComponent<Animator>();
		if (animator)
		{
			animator.SetBool("Crouched", false);
		}
	}
}
