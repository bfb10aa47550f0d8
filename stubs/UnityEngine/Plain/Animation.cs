// Stand-in for UnityEngine legacy animation (Unity engine): Animation, AnimationState, AnimationClip, AnimationEvent. Nothing is animated:
// a clip's time runs with the frames and its events are sent as it passes them; a blank clip lasts until its last event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A prefab's JSON gives its members (it enumerates its states too).
	[Newtonsoft.Json.JsonObject]
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		AnimationClip defaultClip;
		AnimationState playing;
		// Active in the last frame: the default clip plays by itself when the object becomes active.
		bool wasActive;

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
			set {
				defaultClip = value;
				if (value != null) AddClip(value, value.name);
			}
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
			return true;
		}

		public void Stop() { playing = null; }

		public bool isPlaying { get { return playing != null; } }

		// One frame of the player loop: the playing clip's time runs on, and each event it reaches is sent to this object.
		internal void Step(float deltaTime)
		{
			bool active = enabledValue && gameObjectValue.activeInHierarchy;
			if (active && !wasActive && defaultClip != null && playing == null) Play();
			wasActive = active;
			if (!active) playing = null;
			AnimationState s = playing;
			if (s == null) return;
			float from = s.time, to = from + deltaTime, end = s.length;
			s.time = Mathf.Min(to, end);
			foreach (AnimationEvent e in s.clip.events)
				if (e.time >= from && (e.time < to || to >= end && e.time <= end) && playing == s && !destroyed)
					gameObjectValue.SendMessage(e.functionName);
			if (to >= end && playing == s) playing = null;
		}

		// An instance of a prefab plays its clips apart from the prefab's, in the player loop.
		internal void Copied()
		{
			states = states.Select(s => new AnimationState(s.name, s.clip)).ToList();
			playing = null;
			wasActive = false;
			Engine.animations.Add(this);
		}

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

		// The art is missing: a clip's length is the prefab's (JSON "length"), else its last event's time.
		[Newtonsoft.Json.JsonProperty]
		public float length
		{
			get { return Math.Max(givenLength, eventList.Count == 0 ? 0f : eventList.Max(e => e.time)); }
			internal set { givenLength = value; }
		}
		float givenLength;

		public AnimationEvent[] events
		{
			get { return eventList.ToArray(); }
			set {
				eventList.Clear();
				eventList.AddRange(value);
			}
		}

		public void AddEvent(AnimationEvent evt) { if (evt != null) eventList.Add(evt); }
	}

	public class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
	}
}
