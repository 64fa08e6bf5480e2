// Stand-in for Unity's Terrain, TerrainData, TreeInstance and TerrainCollider: a flat terrain holding the state the game
// sets; its height (TerrainData.height, a host setting) is the ground the physics stand-in drops bodies to.
using System.Linq;

namespace UnityEngine
{
	public struct TreeInstance
	{
		public Vector3 position;
	}

	public class TerrainData : Object
	{
		public Vector3 size = new Vector3(1000, 600, 1000);
		/// <summary>Host side: the flat height of the ground above the terrain's position.</summary>
		public float height;
		public TreeInstance[] treeInstances = new TreeInstance[0];
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
		public float treeBillboardDistance = 50, treeDistance = 5000, detailObjectDistance = 80, detailObjectDensity = 1;
		public int treeMaximumFullLODCount = 50;
		static Terrain active;
		// the last one found while it stays in the active scene (every body and wheel asks each step)
		public static Terrain activeTerrain
		{
			get
			{
				if (active == null || !active.gameObject.activeInHierarchy)
					active = (Terrain)Engine.Find(typeof(Terrain)).FirstOrDefault();
				return active;
			}
		}
		public float SampleHeight(Vector3 worldPosition) { return terrainData.height; }
	}

	public class TerrainCollider : Collider
	{
		public TerrainData terrainData;
		TerrainData Data { get { Terrain t = GetComponent<Terrain>(); return terrainData ?? (t != null ? t.terrainData : new TerrainData()); } }
		internal override Vector3 LocalCenter { get { TerrainData d = Data; return new Vector3(d.size.x / 2, d.height - 0.5f, d.size.z / 2); } }
		internal override Vector3 LocalSize { get { TerrainData d = Data; return new Vector3(d.size.x, 1, d.size.z); } }
	}
}
