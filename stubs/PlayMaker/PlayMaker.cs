// Stand-in for PlayMaker (HutongGames.PlayMaker): FSM variables hold values, actions have their overridable steps, PlayMakerFSM records the events sent to it; no state machine runs.
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory { Animation, Audio, Camera, Debug, GameObject, GUI, Logic, Math, StateMachine, Transform }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category) { Category = category.ToString(); }
		public ActionCategoryAttribute(string category) { Category = category; }
		public string Category { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute { }

	public abstract class NamedVariable
	{
		public string Name { get; set; }
		public bool UseVariable { get; set; }
		// An optional parameter left unset in the editor.
		public bool IsNone { get { return UseVariable && string.IsNullOrEmpty(Name); } }
	}

	public class FsmBool : NamedVariable
	{
		public bool Value { get; set; }
		public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
	}

	public class FsmString : NamedVariable
	{
		public string Value { get; set; } = "";
		public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
	}

	public class FsmVector3 : NamedVariable
	{
		public Vector3 Value { get; set; }
		public static implicit operator FsmVector3(Vector3 value) { return new FsmVector3 { Value = value }; }
	}

	public class FsmGameObject : NamedVariable
	{
		public GameObject Value { get; set; }
		public static implicit operator FsmGameObject(GameObject value) { return new FsmGameObject { Value = value }; }
	}

	public class FsmObject : NamedVariable
	{
		public Object Value { get; set; }
	}

	public enum OwnerDefaultOption { UseOwner, SpecifyGameObject }

	public class FsmOwnerDefault
	{
		public OwnerDefaultOption OwnerOption { get; set; }
		public FsmGameObject GameObject { get; set; } = new FsmGameObject();
	}

	// The FSM's variables by name; a name asked for the first time gets a new, empty variable.
	public class FsmVariables
	{
		readonly Dictionary<string, NamedVariable> variables = new Dictionary<string, NamedVariable>();

		T Get<T>(string name) where T : NamedVariable, new()
		{
			NamedVariable v;
			if (!variables.TryGetValue(name, out v) || !(v is T)) {
				v = new T { Name = name };
				variables[name] = v;
			}
			return (T)v;
		}

		public FsmGameObject GetFsmGameObject(string name) { return Get<FsmGameObject>(name); }
		public FsmObject GetFsmObject(string name) { return Get<FsmObject>(name); }
		public FsmString GetFsmString(string name) { return Get<FsmString>(name); }
	}

	public class Fsm
	{
		public Fsm() { Variables = new FsmVariables(); Name = "FSM"; }

		public string Name { get; set; }
		public GameObject GameObject { get; set; }
		public FsmVariables Variables { get; private set; }
		public string ActiveStateName { get; set; }
		// Every event sent, in order.
		public List<string> SentEvents { get; } = new List<string>();

		public void Event(string eventName) { SentEvents.Add(eventName); }

		// The owner's object, or the one the parameter names.
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null) return null;
			return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? GameObject : ownerDefault.GameObject.Value;
		}
	}

	public abstract class FsmStateAction
	{
		Fsm fsm = new Fsm();

		public Fsm Fsm { get { return fsm; } set { fsm = value ?? new Fsm(); } }
		public GameObject Owner { get { return fsm.GameObject; } }
		public bool Finished { get; private set; }

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public virtual void OnExit() { }

		public void Finish() { Finished = true; }
	}
}

public class PlayMakerFSM : MonoBehaviour
{
	[NonSerialized] Fsm fsm;

	public Fsm Fsm { get { if (fsm == null) fsm = new Fsm { GameObject = gameObject }; return fsm; } }
	public string FsmName { get { return Fsm.Name; } set { Fsm.Name = value; } }
	public FsmVariables FsmVariables { get { return Fsm.Variables; } }
	public string ActiveStateName { get { return Fsm.ActiveStateName; } }

	public void SendEvent(string eventName) { Fsm.Event(eventName); }
}
