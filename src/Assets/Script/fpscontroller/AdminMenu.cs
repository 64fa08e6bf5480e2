/*
 * Sets up the admin menu's two UI cameras and switches between its base and admin panels. The
 * admin button and label are kept only when BaseLogic.ADMIN is 25.
 */
using UnityEngine;

public class AdminMenu : MonoBehaviour
{
	public Camera[] _cameras;
	public GameObject crooshair;
	public GameObject PanelBase;
	public GameObject PanelAdmin;
	public GameObject ButtonAdmin;
	public GameObject LabelAdmin;
	public GameObject LabelRecon;
	public GameObject ButtonRespawn;
	public GameObject[] AdminButtons;
	
	void Start()
	{
		if (BaseLogic.ADMIN != 25)
		{
			Destroy(ButtonAdmin);
			Destroy(LabelAdmin);
		}
		// With OCULUS2, both cameras render at size 1.8. Otherwise only the first renders, full
		// screen at size 1.0.
		if (BaseLogic.OCULUS2)
		{
			_cameras[0].orthographicSize = 1.8f;
			_cameras[1].orthographicSize = 1.8f;
		}
		else
		{
			_cameras[0].orthographicSize = 1.0f;
			_cameras[0].rect = new Rect(0, 0, 1, 1);
			_cameras[1].orthographicSize = 1.0f;
			_cameras[1].enabled = false;
		}
	}
	
	void Update()
	{
		
	}
	
	void ShowAdminPanel()
	{
		PanelBase.SetActive(false);
		PanelAdmin.SetActive(true);
		// The loop stops one short, so the last AdminButtons entry keeps its current state.
		for (int i = 0; i < AdminButtons.Length - 1; i++)
			AdminButtons[i].SetActive(true);
	}
	
	void ShowReconPanel()
	{
		PanelBase.SetActive(false);
		PanelAdmin.SetActive(true);
		if (BaseLogic.ADMIN != 25)
		{
			for (int i = 0; i < AdminButtons.Length - 1; i++)
				AdminButtons[i].SetActive(false);
		}
	}
	
	void ShowBasePanel()
	{
		PanelBase.SetActive(true);
		PanelAdmin.SetActive(false);
	}
}
