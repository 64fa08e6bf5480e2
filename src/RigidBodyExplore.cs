using UnityEngine;

// a breakable object: weapons take hp (WeaponBehavior), a car knocks an isNoDestroy one loose (DestroyObjecty)
public class RigidBodyExplore : MonoBehaviour {
	public int hp = 300;
	public bool isDestroyedObject;
	public bool isNoDestroy;
	public GameObject _buildingObj;

	void DestroyObjecty () {
		Rigidbody body = GetComponent<Rigidbody>();
		if (!body)
			body = gameObject.AddComponent<Rigidbody>();
		body.isKinematic = false;
		body.useGravity = true;
	}
}
