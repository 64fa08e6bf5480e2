using UnityEngine;

// fells terrain trees: on "!!!FPS Weapons" (the axe's TreeChop) and on a tank (DestroyTree as it drives through)
public class PickaxeChop : MonoBehaviour {
	public int chopsPerTree = 5;
	public float reach = 3f;
	public AudioClip treeFall;

	DestroyableTree chopped;
	int chops;

	public void TreeChop (RaycastHit hit) {
		DestroyableTree tree = Nearest(hit.point);
		if (!tree)
			return;
		if (tree != chopped) {
			chopped = tree;
			chops = 0;
		}
		if (++chops < chopsPerTree)
			return;
		Vector3 pos = tree.transform.position;
		DestroyTree(pos);
		BaseLogic.AddItem(33, 100);
		if (Network.PLAYER)
			Network.PLAYER.GetComponent<PhotonView>().RPC("DestroyTree", PhotonTargets.Others, pos);
	}

	void DestroyTree (Vector3 pos) {
		DestroyableTree tree = Nearest(pos);
		if (!tree || !Terrain.activeTerrain)
			return;
		TerrainData data = Terrain.activeTerrain.terrainData;
		TreeInstance[] trees = data.treeInstances;
		trees[tree.terrainIndex] = new TreeInstance();
		data.treeInstances = trees;
		if (treeFall)
			AudioSource.PlayClipAtPoint(treeFall, pos);
		Destroy(tree.gameObject);
	}

	DestroyableTree Nearest (Vector3 point) {
		DestroyableTree best = null;
		float bestDist = reach;
		foreach (DestroyableTree tree in FindObjectsOfType<DestroyableTree>()) {
			Vector3 d = tree.transform.position - point;
			d.y = 0f;
			if (d.magnitude < bestDist) {
				best = tree;
				bestDist = d.magnitude;
			}
		}
		return best;
	}
}
