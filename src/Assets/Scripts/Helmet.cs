/*
 * Shows the helmet renderer that matches the shared BaseLogic._helmet value, hides the rest, and
 * for some helmet ids swaps in a material from BaseLogic.mH_Furazhka or mH_Shapka. Update polls
 * that value each frame, and only on the local-hero object. Awake hides every helmet first, so
 * none shows until the value changes from its starting 0.
 */
using UnityEngine;

public class Helmet : MonoBehaviour
{
	public Renderer[] HELMET;
	public bool isMyHero;

	private int oldHelmet;

	private void Awake()
	{
		HideAllHelmets();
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

    /// <summary>
    /// Ids 2 and 15 to 19 take mH_Furazhka[0] to [5], and ids 1 and 20 to 24 take mH_Shapka[0] to
    /// [5]. Any other id keeps its current material; for example, id 17 sets HELMET[16] to
    /// mH_Furazhka[3].
    /// </summary>
    private void CheckMaterials(int HELMET_ID)
    {
        if (HELMET_ID == 2)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Furazhka[0];
        else if (HELMET_ID == 15)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Furazhka[1];
        else if (HELMET_ID == 16)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Furazhka[2];
        else if (HELMET_ID == 17)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Furazhka[3];
        else if (HELMET_ID == 18)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Furazhka[4];
        else if (HELMET_ID == 19)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Furazhka[5];
        else if (HELMET_ID == 1)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Shapka[0];
        else if (HELMET_ID == 20)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Shapka[1];
        else if (HELMET_ID == 21)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Shapka[2];
        else if (HELMET_ID == 22)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Shapka[3];
        else if (HELMET_ID == 23)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Shapka[4];
        else if (HELMET_ID == 24)
            HELMET[HELMET_ID - 1].material = BaseLogic.mH_Shapka[5];
    }

	private void HideAllHelmets()
	{
		for (int i = 0; i < HELMET.Length; i++)
		{
			HELMET[i].enabled = false;
		}
	}

	private void ShowHelmet(int helm)
	{
		HideAllHelmets();
		// Ids outside 1 to HELMET.Length, including 0, leave every helmet hidden and skip the
		// material swap.
		if (helm >= 1 && helm <= HELMET.Length)
		{
			HELMET[helm - 1].enabled = true;
            CheckMaterials(helm);
		}
	}

	private void Update()
	{
		if (isMyHero && BaseLogic._helmet != oldHelmet)
		{
			ShowHelmet(BaseLogic._helmet);
			oldHelmet = BaseLogic._helmet;
		}
	}
}
