/*
 * Shows the backpack renderer that matches the shared BaseLogic._backpack value and hides the
 * others. It checks for a change every frame, but only on the object flagged as the local hero.
 */
using UnityEngine;

public class BackPack : MonoBehaviour
{
	public Renderer[] BACKPACK;
	public bool isMyHero;

	private int oldBack;

	private void Awake()
	{
		HideAllBackpack();
	}

	private void Start()
	{
		if (isMyHero)
		{
			foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
			{
				renderer.gameObject.layer = 5;
			}
		}
	}

	private void HideAllBackpack()
	{
		for (int i = 0; i < BACKPACK.Length; i++)
		{
			BACKPACK[i].enabled = false;
		}
	}

	private void ShowBackpack(int backpack)
	{
		HideAllBackpack();
		// Zero or below leaves every backpack hidden; a value of 3 enables BACKPACK[2].
		if (backpack >= 1)
		{
			BACKPACK[backpack - 1].enabled = true;
		}
	}

	private void Update()
	{
		if (isMyHero && BaseLogic._backpack != oldBack)
		{
			ShowBackpack(BaseLogic._backpack);
			oldBack = BaseLogic._backpack;
		}
	}
}
