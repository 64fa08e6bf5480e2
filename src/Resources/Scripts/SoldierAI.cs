using UnityEngine;

// a bot soldier (HeroBase.BOT, "HeroMaleBT_BOT", with a NavMeshAgent): walks its Waypoints round,
// and once told to Attack stands and fires at fireTarget while in range; hits hurt the local player only
public class SoldierAI : MonoBehaviour {
	public Transform[] Waypoints = new Transform[0];
	public Transform fireTarget;
	public bool dead;
	public int botID;
	public float attackRange = 60f;
	public float fireRate = 0.4f;
	public int damage = 12;
	public float accuracy = 0.3f;

	bool attacking;
	int waypoint;
	float fireTimer;

	public void Attack () {
		if (!dead && fireTarget)
			attacking = true;
	}

	void Update () {
		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		Animator animator = GetComponent<Animator>();
		if (dead) {
			agent.enabled = false;
			enabled = false;
			return;
		}
		if (attacking && (!fireTarget || BaseLogic.PLAYER_DEATH || Vector3.Distance(fireTarget.position, transform.position) > attackRange))
			attacking = false;
		if (attacking) {
			Vector3 look = fireTarget.position - transform.position;
			look.y = 0f;
			if (look != Vector3.zero)
				transform.rotation = Quaternion.LookRotation(look);
			agent.SetDestination(transform.position);
			animator.SetFloat("Speed", 0f);
			if (Time.time > fireTimer + fireRate) {
				fireTimer = Time.time;
				Shoot();
			}
		}else if (Waypoints.Length > 1) {
			Vector3 to = Waypoints[waypoint].position - transform.position;
			to.y = 0f;
			if (to.magnitude < 1.5f)
				waypoint = (waypoint + 1) % Waypoints.Length;
			agent.SetDestination(Waypoints[waypoint].position);
			animator.SetFloat("Speed", 0.5f);
		}else {
			animator.SetFloat("Speed", 0f);
		}
	}

	void Shoot () {
		GameObject hands = GetComponent<HeroBase>().WEAPONS_HANDS_OBJ;
		if (hands)
			hands.SendMessage("Fire");
		bool local = fireTarget == BaseLogic._player.transform || Network.PLAYER && fireTarget == Network.PLAYER.transform;
		if (local && Random.value < accuracy)
			BaseLogic._player.SendMessage("ApplyDamage", damage);
	}
}
