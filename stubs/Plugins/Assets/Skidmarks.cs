// Stand-in for the "Skidmarks" asset (Unity's car tutorial): keeps a ring of the last maxMarks tyre marks and
// carries the smoke ParticleEmitter (a child) that the wheels read. Nothing is drawn.
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
	public int maxMarks = 1024;
	public float groundOffset = 0.02f;

	class MarkSection
	{
		public Vector3 pos;
		public Vector3 normal;
		public float intensity;
		public int lastIndex;
	}

	MarkSection[] marks;
	int numMarks;

	void Awake()
	{
		if (GetComponentInChildren<ParticleEmitter>() == null)
		{
			GameObject smoke = new GameObject("Smoke");
			smoke.transform.parent = transform;
			smoke.AddComponent<ParticleEmitter>();
		}
	}

	// stores a mark at the ring's next place and returns its number (lastIndex links it to the previous mark
	// of the same wheel; -1 starts a new trail); a negative intensity leaves no mark and returns -1
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		if (intensity > 1)
			intensity = 1f;
		if (intensity < 0)
			return -1;
		if (marks == null || marks.Length != maxMarks)
		{
			marks = new MarkSection[maxMarks];
			numMarks = 0;
		}
		marks[numMarks % maxMarks] = new MarkSection { pos = pos + normal * groundOffset, normal = normal, intensity = intensity, lastIndex = lastIndex };
		numMarks++;
		return numMarks - 1;
	}
}
