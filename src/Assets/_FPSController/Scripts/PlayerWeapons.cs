using System.Collections;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	public GameObject[] weaponOrder;

	public int maxWeapons = 3;

	public float switchTime = 0.3f;

	public GameObject playerObj;

	[HideInInspector]
	public GameObject weaponInHands;

	[HideInInspector]
	public int currentWeaponReal;

	[HideInInspector]
	public int totalWeapons;

	[HideInInspector]
	public bool switching;

	[HideInInspector]
	public float sprintSwitchTime;

	private int switchTo;

	private int holstered;

	private void Awake()
	{
		for (int i = 0; i < weaponOrder.Length; i++)
		{
			if (weaponOrder[i])
			{
				weaponOrder[i].GetComponent<WeaponBehavior>().weaponNumber = i;
			}
		}
		weaponInHands = weaponOrder[currentWeaponReal];
		UpdateTotalWeapons();
	}

	private void Start()
	{
		for (int i = 0; i < weaponOrder.Length; i++)
		{
			if (weaponOrder[i])
			{
				weaponOrder[i].SetActive(weaponOrder[i] == weaponInHands);
			}
		}
	}

	private void OnDisable()
	{
		if (switching)
		{
			if (currentWeaponReal != switchTo || !weaponInHands.activeSelf)
			{
				Activate(switchTo);
			}
			switching = false;
		}
	}

	private void Update()
	{
		FPSPlayer player = playerObj.GetComponent<FPSPlayer>();
		if (switching || FPSPlayer.hitPointsReal <= 0 || !BaseLogic._control || playerObj.GetComponent<Ironsights>().reloading || sprintSwitchTime + 0.4f > Time.time)
		{
			return;
		}
		if (Input.GetKeyDown(player.selectWeapon1) && BaseLogic._weaponSlot2_real != 0)
		{
			StartCoroutine(SelectWeapon(BaseLogic._weaponSlot2_real));
		}
		else if (Input.GetKeyDown(player.selectWeapon2) && BaseLogic._weaponSlot3_real != 0)
		{
			StartCoroutine(SelectWeapon(BaseLogic._weaponSlot3_real));
		}
		else if (Input.GetKeyDown(player.selectWeapon3) && currentWeaponReal != 0 && FreeSlot(currentWeaponReal) != 0)
		{
			StartCoroutine(SelectWeapon(0));
		}
		else if (Input.GetKeyDown(player.selectNextWeapon) || Input.GetKeyDown(player.selectPreviousWeapon))
		{
			int step = Input.GetKeyDown(player.selectNextWeapon) ? 1 : weaponOrder.Length - 1;
			for (int i = (currentWeaponReal + step) % weaponOrder.Length; i != currentWeaponReal; i = (i + step) % weaponOrder.Length)
			{
				if (i != 0 && weaponOrder[i] && weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon == 1)
				{
					StartCoroutine(SelectWeapon(i));
					break;
				}
			}
		}
		else if (Input.GetKeyDown(player.holsterWeapon) && (currentWeaponReal != 0 ? FreeSlot(currentWeaponReal) != 0 : holstered != 0))
		{
			StartCoroutine(SelectWeapon(currentWeaponReal != 0 ? 0 : holstered));
		}
		else if (Input.GetKeyDown(player.dropWeapon) && currentWeaponReal != 0)
		{
			WeaponBehavior weapon = weaponInHands.GetComponent<WeaponBehavior>();
			if (weapon.droppable && !weapon.dropWillDupe)
			{
				DropWeapon(currentWeaponReal);
			}
		}
	}

	public IEnumerator SelectWeapon(int index)
	{
		if (index < 0 || index >= weaponOrder.Length || !weaponOrder[index] || (index != 0 && weaponOrder[index].GetComponent<WeaponBehavior>().haveWeapon != 1))
		{
			yield break;
		}
		switchTo = index;
		if (switching || (index == currentWeaponReal && weaponInHands.activeSelf))
		{
			yield break;
		}
		switching = true;
		if (weaponInHands.activeSelf)
		{
			yield return new WaitForSeconds(switchTime);
		}
		Activate(switchTo);
		yield return new WaitForSeconds(switchTime);
		switching = false;
	}

	private void Activate(int index)
	{
		if (index != 0 && weaponOrder[index].GetComponent<WeaponBehavior>().haveWeapon != 1)
		{
			index = 0;
		}
		KeepInSlot(currentWeaponReal, index);
		holstered = index == 0 ? currentWeaponReal : 0;
		currentWeaponReal = index;
		weaponInHands = weaponOrder[index];
		for (int i = 0; i < weaponOrder.Length; i++)
		{
			if (weaponOrder[i] && i != index)
			{
				weaponOrder[i].SetActive(false);
			}
		}
		weaponInHands.SetActive(true);
	}

	public void DropWeapon(int index)
	{
		if (index <= 0 || index >= weaponOrder.Length || !weaponOrder[index])
		{
			return;
		}
		WeaponBehavior weapon = weaponOrder[index].GetComponent<WeaponBehavior>();
		if (weapon.haveWeapon != 1)
		{
			return;
		}
		if (!weapon.dropWillDupe && Network.PLAYER)
		{
			Network.PLAYER.GetComponent<PhotonView>().RPC("CreateWeapon", PhotonTargets.All, new Vector2(index, weapon._weaponRepair));
		}
		weapon.SetHaveWeapon(0);
		weapon.dropWillDupe = false;
		if (BaseLogic._weaponSlot1_real == index)
		{
			BaseLogic.SetWeaponSlot1(0);
		}
		if (BaseLogic._weaponSlot2_real == index)
		{
			BaseLogic.SetWeaponSlot2(0);
		}
		if (BaseLogic._weaponSlot3_real == index)
		{
			BaseLogic.SetWeaponSlot3(0);
		}
		UpdateTotalWeapons();
		if (index == currentWeaponReal)
		{
			StartCoroutine(SelectWeapon(0));
		}
	}

	public void UpdateTotalWeapons()
	{
		totalWeapons = 0;
		for (int i = 1; i < weaponOrder.Length; i++)
		{
			if (weaponOrder[i])
			{
				WeaponBehavior weapon = weaponOrder[i].GetComponent<WeaponBehavior>();
				if (weapon.haveWeapon == 1 && weapon.addsToTotalWeaps)
				{
					totalWeapons++;
				}
			}
		}
	}

	private int FreeSlot(int weaponNumber)
	{
		if (weaponOrder[weaponNumber].GetComponent<WeaponBehavior>().isPistol && BaseLogic._weaponSlot3_real == 0)
		{
			return 3;
		}
		if (BaseLogic._weaponSlot2_real == 0)
		{
			return 2;
		}
		if (BaseLogic._weaponSlot3_real == 0)
		{
			return 3;
		}
		return 0;
	}

	private void KeepInSlot(int previous, int index)
	{
		if (previous == index)
		{
			return;
		}
		if (index != 0 && BaseLogic._weaponSlot2_real == index)
		{
			BaseLogic.SetWeaponSlot2(0);
		}
		else if (index != 0 && BaseLogic._weaponSlot3_real == index)
		{
			BaseLogic.SetWeaponSlot3(0);
		}
		if (previous != 0 && weaponOrder[previous].GetComponent<WeaponBehavior>().haveWeapon == 1)
		{
			int slot = FreeSlot(previous);
			if (slot == 2)
			{
				BaseLogic.SetWeaponSlot2(previous);
			}
			else if (slot == 3)
			{
				BaseLogic.SetWeaponSlot3(previous);
			}
		}
		BaseLogic.SetWeaponSlot1(index);
	}
}
