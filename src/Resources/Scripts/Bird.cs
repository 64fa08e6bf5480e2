using UnityEngine;

// a bird circling where it was placed; shot (tag armAnimal, no InputDamage) it falls
public class Bird : MonoBehaviour {
	public bool dead;
	public float speed = 6f;
	public float radius = 20f;

	Vector3 center;
	float angle;

	void Start () {
		center = transform.position;
	}

	void Update () {
		if (dead)
			return;
		angle += speed / radius * Time.deltaTime;
		Vector3 way = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));
		transform.position = center + way * radius;
		transform.rotation = Quaternion.LookRotation(new Vector3(-way.z, 0f, way.x));
	}

	void ApplyDamage (float damage) {
		Death2();
	}

	void Death2 () {
		if (dead)
			return;
		dead = true;
		Rigidbody body = GetComponent<Rigidbody>();
		if (!body)
			body = gameObject.AddComponent<Rigidbody>();
		body.isKinematic = false;
		body.useGravity = true;
		Destroy(gameObject, 60f);
	}
}
