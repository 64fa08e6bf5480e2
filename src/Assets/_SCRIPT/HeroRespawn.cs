using UnityEngine;

public class HeroRespawn : MonoBehaviour
{
	private void Bt2Respawn()
	{
		Heroserialize serialize = GetComponent<Heroserialize>();
		serialize._optimizedSync = true;
		serialize._optimizedSyncTime = Time.time;
		serialize._teleport = true;
		BaseLogic._playerWeapon.SetActive(true);
		GameObject.Find("!!!FPS Gui").SendMessage("ShowBasePanel");
		BaseLogic._mainCamera.GetComponent<CameraKick>().enabled = true;
		BaseLogic._mainCamera.GetComponent<MouseOrb>()._HeroOsmotr = false;
		BaseLogic._mainCamera.GetComponent<MouseOrb>().enabled = false;
		BaseLogic.RECON = false;
	}
}
