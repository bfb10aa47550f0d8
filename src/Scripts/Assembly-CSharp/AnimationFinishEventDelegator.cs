/*
 * Adds an event at the end of the default animation clip, unless one with that function name
 * already exists. When the clip finishes, the event sends `methodName` to `delegatedTo` through
 * `SendMessage`.
 */
using UnityEngine;

public class AnimationFinishEventDelegator : MonoBehaviour
{
	private void Awake()
	{
		AnimationClip clip = this.animation.clip;
		// Clips can be shared between instances, so the check keeps each `Awake` from stacking
		// another end event.
		foreach (AnimationEvent existing in clip.events)
		{
			if (existing.functionName == "OnAnimationFinished")
			{
				return;
			}
		}
		AnimationEvent animationEvent = new AnimationEvent();
		animationEvent.functionName = "OnAnimationFinished";
		animationEvent.time = clip.length;
		clip.AddEvent(animationEvent);
	}

	public void OnAnimationFinished()
	{
		this.delegatedTo.SendMessage(this.methodName);
	}

	public GameObject delegatedTo;

	public string methodName;
}
