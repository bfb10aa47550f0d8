// Stand-in for UnityEngine legacy animation (Unity engine): Animation, AnimationState, AnimationClip, AnimationEvent. Clips are blank (length 0) and nothing is animated; events are kept but never sent.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;
		AnimationState playing;
		float playStart;

		// The default clip. The animation content is missing, so an animation without one gets a blank clip, as the content would have held.
		public AnimationClip clip
		{
			get
			{
				if (defaultClip == null)
				{
					defaultClip = new AnimationClip { name = gameObject != null ? gameObject.name : "Default" };
					AddClip(defaultClip, defaultClip.name);
				}
				return defaultClip;
			}
			set { defaultClip = value; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			AnimationState s = Find(newName);
			if (s == null) states.Add(new AnimationState(newName, clip));
			else s.clip = clip;
		}

		// A named clip; a name the missing content would have held answers a blank clip of that name.
		public AnimationClip GetClip(string name) { return this[name].clip; }

		public int GetClipCount() { return states.Count; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = Find(name);
				if (s == null)
				{
					s = new AnimationState(name, new AnimationClip { name = name });
					states.Add(s);
				}
				return s;
			}
		}

		AnimationState Find(string name)
		{
			foreach (var s in states)
				if (s.name == name) return s;
			return null;
		}

		public bool Play()
		{
			AnimationClip c = clip;
			if (Find(c.name) == null) AddClip(c, c.name);
			return Play(c.name);
		}

		public bool Play(string animation)
		{
			playing = this[animation];
			playing.time = 0f;
			playStart = Time.realtimeSinceStartup;
			return true;
		}

		public void Stop() { playing = null; }

		// Blank clips have no length, so playing ends at once.
		public bool isPlaying { get { return playing != null && Time.realtimeSinceStartup - playStart < playing.length; } }

		public void Sample() { }

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
	}

	public class AnimationState
	{
		internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float time { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
	}

	public class AnimationClip : Object
	{
		readonly List<AnimationEvent> eventList = new List<AnimationEvent>();

		public AnimationClip() { }

		public float length { get; internal set; }

		public AnimationEvent[] events { get { return eventList.ToArray(); } }

		public void AddEvent(AnimationEvent evt) { if (evt != null) eventList.Add(evt); }
	}

	public class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
	}
}
