/*
 * Scrubs an Animation with a scroll bar: each bar change samples the target's clip at the bar's
 * value, used as normalized time.
 */
using UnityEngine;

public class AnimationScroller : MonoBehaviour {
	
	UIScrollBar animationScroller;
	Animation targetAnimation;
	
	void Awake () {
		animationScroller = transform.FindChild("Panel/Scroll Bar").GetComponent<UIScrollBar>();
		EventDelegate.Add(animationScroller.onChange, OnChange);
	}
	
	void SetTargetAnimation (Animation animation) {
		targetAnimation = animation; SampleAnimation(0);
		animationScroller.scrollValue = 0;
	}
	
	void OnChange () {
		if(targetAnimation == false){ return; }
		SampleAnimation(UIProgressBar.current.value);
	}
	
	/// <summary>
	/// Play enables the clip's state so Sample can apply the pose at that time, then Stop halts it
	/// so it does not keep running.
	/// </summary>
	void SampleAnimation (float normalizedTime) {
		AnimationState state = targetAnimation[targetAnimation.clip.name];
		state.normalizedTime = normalizedTime;
		targetAnimation.Play();
		targetAnimation.Sample();
		targetAnimation.Stop();
	}
}
