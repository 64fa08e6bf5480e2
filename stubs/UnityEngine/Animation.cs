// Stand-in for Unity's animation: Animation (legacy states by clip name), AnimationState, AnimationClip and Animator
// (parameters). Nothing moves; a playing state's time runs at its speed, and the rest holds what the game sets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class AnimationClip : Object { public float length = 1; }

	public class AnimationState
	{
		float baseTime, since, rate = 1;
		bool on;
		public string name;
		public AnimationClip clip;
		public bool enabled { get { return on; } set { time = time; on = value; } }
		public float speed { get { return rate; } set { time = time; rate = value; } }
		public float time { get { return on ? baseTime + (Time.time - since) * rate : baseTime; } set { baseTime = value; since = Time.time; } }
		public float length { get { return clip != null ? clip.length : 1; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public AnimationState this[string name] { get { return State(name); } }
		// a state is made for each clip name asked for: the clips are art and not held here
		AnimationState State(string name)
		{
			AnimationState s = states.FirstOrDefault(x => x.name == name);
			if (s == null)
				states.Add(s = new AnimationState { name = name, clip = new AnimationClip { name = name } });
			return s;
		}
		public bool IsPlaying(string name) { AnimationState s = states.FirstOrDefault(x => x.name == name); return s != null && s.enabled && s.time >= 0 && s.time <= s.length; }
		// as Unity: the other states stop (and rewind); a state already playing goes on from where it is
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = State(name);
			foreach (AnimationState o in states.Where(o => o != s && o.enabled))
			{
				o.enabled = false;
				o.time = 0;
			}
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name); }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
		public void Rewind(string name) { State(name).time = 0; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0; }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
		public void SetLookAtPosition(Vector3 position) { }
		public void SetLookAtWeight(float weight) { }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight) { }
	}
}
