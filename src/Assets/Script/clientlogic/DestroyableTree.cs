using UnityEngine;

// the collider TreeTerrain puts on a terrain tree: which tree of terrainData.treeInstances it stands for
public class DestroyableTree : MonoBehaviour {
	public int terrainIndex;
}
