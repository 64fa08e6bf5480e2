// Stand-in for Unity's animation: Animation (legacy clips by name), AnimationState, AnimationClip and Animator (parameters).
// Nothing moves; each holds the state the game sets and reads back.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class AnimationClip : Object
	{
		public float length = 1, frameRate = 30;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		internal float startedAt = -1;
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public float speed = 1, weight, time;
		public int layer;
		public WrapMode wrapMode;
		public float length { get { return clip != null ? clip.length : 1; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true, animatePhysics;
		public AnimationState this[string name] { get { return State(name); } }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		// a state is made for each name asked for: the clips are art and are not held here
		AnimationState State(string name)
		{
			AnimationState s = states.FirstOrDefault(x => x.name == name);
			if (s == null)
				states.Add(s = new AnimationState { name = name, clip = new AnimationClip { name = name } });
			return s;
		}
		public bool isPlaying { get { return states.Any(s => Playing(s)); } }
		public bool IsPlaying(string name) { AnimationState s = states.FirstOrDefault(x => x.name == name); return s != null && Playing(s); }
		bool Playing(AnimationState s) { return s.enabled && (s.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop || s.time + (Time.time - s.startedAt) * s.speed < s.length); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			foreach (AnimationState o in states)
				o.enabled = false;
			AnimationState s = State(name);
			s.enabled = true;
			s.weight = 1;
			s.startedAt = Time.time;
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name); }
		public void Blend(string name) { State(name).enabled = true; }
		public void Blend(string name, float targetWeight) { State(name).enabled = true; }
		public void Stop() { foreach (AnimationState s in states) s.enabled = false; }
		public void Stop(string name) { State(name).enabled = false; }
		public void Rewind() { foreach (AnimationState s in states) { s.time = 0; s.startedAt = Time.time; } }
		public void Rewind(string name) { AnimationState s = State(name); s.time = 0; s.startedAt = Time.time; }
		public void Sample() { }
		public void AddClip(AnimationClip c, string name) { State(name).clip = c; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		public bool applyRootMotion;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
		public void SetLookAtPosition(Vector3 position) { }
		public void SetLookAtWeight(float weight) { }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight) { }
	}
}
