/*
 * Plays the success effect: a stamp, a level-up banner, a skill level-up banner and a radial
 * burst, each driven by tweeners on named children. Awake disables the stamp and banner tweeners
 * and makes their sprites transparent, so nothing shows until a start method runs. Each start
 * method makes its sprite opaque, resets its tweeners, samples the start pose and plays forward.
 */
using UnityEngine;

public class Composition2SuccessEffectRoot : MonoBehaviour {

	private UISprite stampSprite;
	private TweenScale stampTweener;
	private UISprite lvUpBanner;
	private UITweener[] lvUpTweeners;
	private UISprite skillLvUpBanner;
	private UITweener[] skillLvUpTweeners;
	private UITweener[] radialTweeners;

	void Awake () {
		stampSprite = transform.FindChild("Success Stamp").gameObject.GetComponent<UISprite>();
		stampTweener = transform.FindChild("Success Stamp").gameObject.GetComponent<TweenScale>();
		stampTweener.enabled = false;
		lvUpBanner = transform.FindChild("LV UP Banner").gameObject.GetComponent<UISprite>();
		lvUpTweeners = transform.FindChild("LV UP Banner").gameObject.GetComponents<UITweener>();
		skillLvUpBanner = transform.FindChild("Skill LV UP Banner").gameObject.GetComponent<UISprite>();
		skillLvUpTweeners = transform.FindChild("Skill LV UP Banner").gameObject.GetComponents<UITweener>();
		radialTweeners = transform.FindChild("Radial").gameObject.GetComponents<UITweener>();

		foreach(UITweener tweener in lvUpTweeners) {
			tweener.enabled = false;
		}
		foreach(UITweener tweener in skillLvUpTweeners) {
			tweener.enabled = false;
		}
		HideStamp();
		HideLvUpBanner();
		HideSkillLvUpBanner();
	}
	
	public void StartLvUpBannerTween() {
		lvUpBanner.alpha = 1.0f;
		foreach(UITweener tweener in lvUpTweeners) {
			tweener.enabled = true;
			tweener.ResetToBeginning();
			// Applies the start pose at once, so no frame shows the end state left from a previous
			// run.
			tweener.Sample(tweener.tweenFactor, false);
			tweener.Play(true);
		}
	}

	public void StartSkillLvUpBannerTween() {
		skillLvUpBanner.alpha = 1.0f;
		foreach(UITweener tweener in skillLvUpTweeners) {
			tweener.enabled = true;
			tweener.ResetToBeginning();
			tweener.Sample(tweener.tweenFactor, false);
			tweener.Play(true);
		}
	}

	public void SetCompositionResultInfo(CompositionResultInfo result) {
		// Only restarts the radial tweeners; these are not disabled in Awake.
		foreach(UITweener tweener in radialTweeners) {
			tweener.enabled = true;
			tweener.ResetToBeginning();
			tweener.Sample(tweener.tweenFactor, false);
			tweener.Play(true);
		}
	}

	public void PlayStampAnimation() {
		// An opaque stamp counts as already played, so repeated calls do nothing until HideStamp
		// sets the alpha back to 0.
		if(stampSprite.alpha == 1.0f) {
			return;
		}
		stampTweener.enabled = true;
		stampSprite.alpha = 1.0f;
		stampTweener.ResetToBeginning();
		stampTweener.Sample(stampTweener.tweenFactor, false);
		stampTweener.Play(true);
	}

	public void HideStamp() {
		stampSprite.alpha = 0.0f;
	}
	public void HideLvUpBanner() {
		lvUpBanner.alpha = 0.0f;
	}
	public void HideSkillLvUpBanner() {
		skillLvUpBanner.alpha = 0.0f;
	}

	/// <summary>
	/// Jumps the stamp to its final scale and stops its tween so the animation does not continue
	/// from there.
	/// </summary>
	public void Skip () {
		stampSprite.alpha = 1.0f;
		stampSprite.transform.localScale = stampTweener.to;
		stampTweener.enabled = false;
	}

}
