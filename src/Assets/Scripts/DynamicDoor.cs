using UnityEngine;

/// <summary>
/// Only holds the LEFT and LOCK flags set in the Inspector.
/// </summary>
public class DynamicDoor : MonoBehaviour {

    public bool LEFT;
	public bool LOCK;

    void Awake()
    {

    }

	// Update is called once per frame
	 void Update () {

	}
}
