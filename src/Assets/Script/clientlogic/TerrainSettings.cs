/*
 * Sets this terrain's tree and detail draw ranges once. Then, every 10 seconds while
 * Network.PLAYER exists, it enables the terrain only if the main camera is within 1500 units of a
 * point 500 units along x and z from the terrain's position.
 */
using UnityEngine;

public class TerrainSettings : MonoBehaviour
{
	float updateTimer;
	
	void Awake()
	{
		this.GetComponent<Terrain>().treeDistance = 400f;
		this.GetComponent<Terrain>().treeMaximumFullLODCount = 30;
		this.GetComponent<Terrain>().detailObjectDistance = 100f;
		this.GetComponent<Terrain>().detailObjectDensity = 0.75f;
	}
	
	void Update()
	{
		if (Time.time > updateTimer + 10f)
		{
			if (Network.PLAYER)
			{
				CheckLOD();
			}
			updateTimer = Time.time;
		}
	}
	
	void CheckLOD()
	{
		Vector3 terrainPos = new Vector3(transform.position.x + 500f, transform.position.y, transform.position.z + 500f);
		float dist = Vector3.Distance(terrainPos, Camera.main.transform.position);
		if (dist < 1500)
			this.GetComponent<Terrain>().enabled = true;
		else
			this.GetComponent<Terrain>().enabled = false;
	}
}
