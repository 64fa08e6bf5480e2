/*
 * Ties a scene object to one quest step of the MissionScenario on the object named
 * "_missionLogic". When its QUEST_ID equals that scenario's current ID_QUEST, running
 * DestroyObject or PickUpItem, or a qualifying collider entering its trigger, sends CompleteQuest.
 * That message advances ID_QUEST, so the object stops matching after it fires once.
 */
using UnityEngine;

public class MissionObject : MonoBehaviour {

	public int QUEST_ID;

	private GameObject missionLogic;

	// Use this for initialization
	void Start () {
		missionLogic = GameObject.Find("_missionLogic");
	}
	
	// Update is called once per frame
	void Update () {
	}

	void DestroyObject () {
		if (QUEST_ID == missionLogic.GetComponent<MissionScenario>().ID_QUEST) {
			missionLogic.SendMessage("CompleteQuest");
		}
	}

	void PickUpItem () {
		if (QUEST_ID == missionLogic.GetComponent<MissionScenario>().ID_QUEST) {
			Debug.Log("Mission Complete, PickUpItem");
			missionLogic.SendMessage("CompleteQuest");
		}
	}

	void OnTriggerEnter (Collider other) {
		if (QUEST_ID == missionLogic.GetComponent<MissionScenario>().ID_QUEST) {
			// Qualifies if the collider is tagged Player, or is a CarSystem or HeliSystem with its
			// _control or _passenger flag set, or is a TrackSystem with _control, _passenger or
			// _GunControl set.
			if (other.tag == "Player" || other.GetComponent<CarSystem>() && other.GetComponent<CarSystem>()._control || other.GetComponent<CarSystem>() && other.GetComponent<CarSystem>()._passenger || other.GetComponent<HeliSystem>() && other.GetComponent<HeliSystem>()._control || other.GetComponent<HeliSystem>() && other.GetComponent<HeliSystem>()._passenger || other.GetComponent<TrackSystem>() && other.GetComponent<TrackSystem>()._passenger || other.GetComponent<TrackSystem>() && other.GetComponent<TrackSystem>()._GunControl || other.GetComponent<TrackSystem>() && other.GetComponent<TrackSystem>()._control) {
				Debug.Log("Mission Complete, OnTriggerEnter");
				missionLogic.SendMessage("CompleteQuest");
			}
		}
	}
}
