// The game level's admin and team GUI (the spectator panel's way back, the team deathmatch side choice and the
// battalion panel) and the world's upkeep (lamps that LodLight switches by the camera's distance).
using System;
using UnityEngine;

public static partial class Scenes
{
	static void AdminGui(GameObject gui)
	{
		InvButton("Back", gui.GetComponent<AdminMenu>().PanelAdmin, 1004);

		// team deathmatch: a side by its head count (the labels show it), the reinforcements left
		GameObject teams = Obj("TeamMenu", gui);
		InvButton("TeamA", teams, 1012, Label("TeamALabel", teams, "").gameObject);
		InvButton("TeamB", teams, 1013, Label("TeamBLabel", teams, "").gameObject);
		BattalionPanelMenu battalion = Obj("BattalionPanel", teams).AddComponent<BattalionPanelMenu>();
		battalion.podkreplenieLabel = Label("ForcesLabel", battalion.gameObject, "");
		battalion.startMission = Label("MissionLabel", battalion.gameObject, "");
		battalion.buttonRespawn = InvButton("ForcesRespawn", battalion.gameObject, 1010).gameObject;
		teams.SetActive(BaseLogic.GAME_MODE == 1);
	}

	static void Upkeep()
	{
		// the camp's lamps north of the survival start: one switches its light, one its shadows
		GameObject lamp = Obj("Lamp", null, 0, 3, 10);
		lamp.AddComponent<Light>();
		lamp.AddComponent<LodLight>();
		lamp = Obj("LampShadows", null, 2, 3, 10);
		lamp.AddComponent<Light>().shadows = LightShadows.Soft;
		lamp.AddComponent<LodLight>()._shadows = true;
	}

	/// <summary>For `look`: the state the upkeep and the settings keep that no label shows.</summary>
	public static void LookUpkeep()
	{
		foreach (LodLight l in UnityEngine.Object.FindObjectsOfType<LodLight>())
			Console.WriteLine("[" + l.name + "] light " + (l.GetComponent<Light>().enabled ? "on" : "off") + ", shadows " + l.GetComponent<Light>().shadows);
		Terrain t = Terrain.activeTerrain;
		if (t)
			Console.WriteLine("terrain " + (t.enabled ? "shown" : "hidden") + ": trees to " + t.treeDistance + " m, billboards from " + t.treeBillboardDistance
				+ " m, " + t.treeMaximumFullLODCount + " full trees, details to " + t.detailObjectDistance + " m");
		Camera cam = Camera.main;
		Console.WriteLine("quality level " + QualitySettings.GetQualityLevel() + ", fullscreen " + Screen.fullScreen
			+ (cam && cam.GetComponent<FastBloom>() ? ", bloom " + cam.GetComponent<FastBloom>().enabled + ", colour effect " + cam.GetComponent<AmplifyColorEffect>().enabled : ""));
		if (GameObject.Find("TeamMenu"))
			Console.WriteLine("side " + BaseLogic.SideReal + (Network.PLAYER ? ", the hero's " + Network.PLAYER.GetComponent<HeroBase>().SIDE : ""));
		HeroRotate hero = UnityEngine.Object.FindObjectOfType<HeroRotate>();
		if (hero)
			Console.WriteLine("menu hero turned " + hero.transform.eulerAngles.y.ToString("F0") + " deg");
		MouseOrb orb = cam ? cam.GetComponent<MouseOrb>() : null;
		if (orb && orb.enabled && orb.target && orb.target.GetComponent<PhotonView>())
			Console.WriteLine("camera follows " + orb.target.GetComponent<PhotonView>().owner.name + "'s hero");
	}
}
