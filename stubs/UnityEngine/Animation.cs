// Engine stand-in (animation): Animation keeps the current state and its length, and the state's
// time moves on with the frames; Animator keeps its current state, to which its controller leads
// bool parameters; nothing is posed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default, Loop }

	public class AnimationState
	{
		public string name;
		public float time;
		public float length = 1f;
		public float speed = 1f;
		public bool enabled;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		string m_Current;
		float m_Started;
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				if (!m_States.TryGetValue(name, out AnimationState s)) m_States[name] = s = new AnimationState { name = name };
				if (name == m_Current) s.time = (Time.time - m_Started) * s.speed;
				return s;
			}
		}
		public bool isPlaying { get { return m_Current != null && (this[m_Current].time < this[m_Current].length || this[m_Current].wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop); } }
		public bool IsPlaying(string name) { return m_Current == name && isPlaying; }
		public bool Play() { return m_Current != null && Play(m_Current); }
		public bool Play(string name) { m_Current = name; m_Started = Time.time; this[name].enabled = true; return true; }
		public void CrossFade(string name, float fade) { Play(name); }
		public void Stop() { m_Current = null; }
		public IEnumerator GetEnumerator() { return m_States.Values.GetEnumerator(); }
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		public bool IsName(string name) { return m_Name == name || (m_Name != null && m_Name.EndsWith("." + name)); }
		public bool IsTag(string tag) { return m_Name == tag; }
	}

	/// <summary>The animator's controller asset, plainly: the state each bool parameter leads to while it is true.</summary>
	public class RuntimeAnimatorController : Object
	{
		public Dictionary<string, string> boolStates = new Dictionary<string, string>();
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		string m_State = "";
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;

		public void Play(string state) { m_State = state; }
		public void CrossFade(string state, float fade) { Play(state); }
		public void SetFloat(string name, float v) { }
		/// <summary>A bool that changes plays the state its controller leads to while it is true, and the start state when it goes false.</summary>
		public void SetBool(string name, bool v)
		{
			bool vorher = GetBool(name);
			m_Bools[name] = v;
			if (v != vorher && runtimeAnimatorController != null && runtimeAnimatorController.boolStates.TryGetValue(name, out string state)) Play(v ? state : "");
		}
		public bool GetBool(string name) { return m_Bools.TryGetValue(name, out bool v) && v; }
		/// <summary>A trigger plays the state of the same name.</summary>
		public void SetTrigger(string name) { Play(name); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { m_Name = m_State };
		}
	}
}
