using System.Collections;
using UnityEngine;

public class PlayerMenu : MonoBehaviour
{
	private bool lookWasEnabled;

	public KeyCode inventoryKey = KeyCode.Q;

	private void Update()
	{
		if (Input.GetKeyDown(inventoryKey) && BaseLogic._inventory2)
		{
			if (BaseLogic._inventory2.activeSelf)
			{
				HideInventory();
			}
			else
			{
				ShowInventory();
			}
		}
	}

	private void ShowInventory()
	{
		if (!BaseLogic._inventory2 || BaseLogic._inventory2.activeSelf)
		{
			return;
		}
		BaseLogic._inventory2.SetActive(true);
		BaseLogic._inventory2.SendMessage("CheckInventory");
		// in a vehicle the camera has no parent (it orbits the vehicle): no mouse look to hold
		Transform look = BaseLogic._mainCamera.transform.parent;
		lookWasEnabled = look && look.GetComponent<SmoothMouseLook>().enabled;
		if (look)
			look.GetComponent<SmoothMouseLook>().enabled = false;
		BaseLogic._control = false;
		Screen.lockCursor = false;
		Cursor.visible = true;
	}

	private void HideInventory()
	{
		if (!BaseLogic._inventory2 || !BaseLogic._inventory2.activeSelf)
		{
			return;
		}
		BaseLogic._inventory2.SetActive(false);
		if (lookWasEnabled)
		{
			BaseLogic._mainCamera.transform.parent.GetComponent<SmoothMouseLook>().enabled = true;
			lookWasEnabled = false;
		}
		BaseLogic._control = true;
		// the keys back (a tutorial hint closed with the inventory's key leaves them to it), but not in a vehicle or at
		// the mortar, whose scripts hold them until the player gets out
		if (!GetComponent<FPSPlayer>().INCAR)
			GetComponent<FPSPlayer>().DisableKeys(false);
		Screen.lockCursor = true;
		Cursor.visible = false;
	}

	private void SaveGame()
	{
		BaseLogic.SaveBulletsLeft();
		SaveProfile.SaveHero();
	}

	private void ExitGameFunc()
	{
		StartCoroutine(ExitGame());
	}

	private IEnumerator ExitGame()
	{
		if (PhotonNetwork.room != null)
		{
			PhotonNetwork.LeaveRoom();
		}
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(0);
	}

	private void RespawnPlayer()
	{
		if (Network.PLAYER)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("SetSide", PhotonTargets.All, new Vector3(BaseLogic.SideReal, BaseLogic.LOCATION_ID, BaseLogic.SKIN_ID));
			Network.PLAYER.SendMessage("AllRespawn");
			Network.PLAYER.SendMessage("Bt2Respawn");
		}
	}
}
