using UnityEngine;

// a trigger where the weapon shop opens: the player walking in sets BaseLogic.inBuyZone and opens the inventory
// (BaseInventory shows the weapon pack, ButtonInventory buys); walking out or Close (999) clears it
public class BuyZone : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == BaseLogic._player && !BaseLogic.PLAYER_DEATH)
		{
			BaseLogic.inBuyZone = true;
			BaseLogic._player.SendMessage("ShowInventory");
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject == BaseLogic._player && BaseLogic.inBuyZone)
		{
			BaseLogic.inBuyZone = false;
			BaseLogic._player.SendMessage("HideInventory");
		}
	}
}
