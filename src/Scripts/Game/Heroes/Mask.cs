/*
 * Shows at most one MASK renderer, picked by BaseLogic._ClothMask as a 1-based index. Awake hides
 * them all, and for the local hero Update reapplies the choice only when the value changes; 0 or
 * an out-of-range value leaves every mask hidden.
 */
using UnityEngine;

public class Mask : MonoBehaviour {

	public bool isMyHero;
	public Renderer[] MASK;

	private int oldMask;

	void Awake () {
		HideAllMasks();
	}

	void Start () {
		if (isMyHero) {
			Renderer[] rent = GetComponentsInChildren<Renderer>();
			foreach(Renderer rend in rent){
				rend.gameObject.layer = 5;
			}
		}
	}

	void HideAllMasks () {
		for (int i = 0; i < MASK.Length; i++) {
			MASK[i].enabled = false;
		}
	}

	void ShowHelmet (int helm) {
		HideAllMasks();
		if (helm >= 1 && MASK.Length >= helm) {
			MASK[helm-1].enabled = true;
		}
	}

	void Update () {
		if (isMyHero) {
			if (BaseLogic._ClothMask != oldMask) {
				ShowHelmet(BaseLogic._ClothMask);
				oldMask = BaseLogic._ClothMask;
			}
		}
	}

}
