/*
 * Gives every tree of the active terrain an invisible capsule collider tagged Tree, with the
 * tree's index held in a DestroyableTree component. On quit it restores the tree list captured at
 * start.
 */
using UnityEngine;

public class TreeTerrain : MonoBehaviour
{
	
	public Terrain terrain;
	private TreeInstance[] _originalTrees;

	void Start ()
	{
		terrain = Terrain.activeTerrain;
		_originalTrees = terrain.terrainData.treeInstances;
		for(int i = 0; i < terrain.terrainData.treeInstances.Length; i ++)
		{
			TreeInstance currTree = terrain.terrainData.treeInstances[i];
			
			GameObject tree = GameObject.CreatePrimitive(PrimitiveType.Capsule);
			CapsuleCollider capCol = tree.GetComponent<CapsuleCollider>();
			capCol.center = new Vector3(0, 5f, 0);
			capCol.height = 10;
			DestroyableTree treeCollider = tree.AddComponent(typeof(DestroyableTree)) as DestroyableTree;
			treeCollider.terrainIndex = i;
			// Tree positions are normalized to the terrain, so scaling by its size and adding its
			// origin gives world space. For example, (0.5, 0, 0.25) on a terrain sized (1000, 600,
			// 1000) at the origin lands at (500, 0, 250).
			tree.transform.position = Vector3.Scale(currTree.position, terrain.terrainData.size) + terrain.transform.position;
			tree.tag = "Tree";
			tree.transform.parent = (terrain.transform);
			
			tree.GetComponent<Renderer>().enabled = false;
		}
	}
	
	void OnApplicationQuit(){
		terrain.terrainData.treeInstances = _originalTrees;
	}
}
