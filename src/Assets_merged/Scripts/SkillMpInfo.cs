/*
 * Shows the player's MP as a label and two filled gauges, previews the MP left after a chosen
 * skill's cost, and animates MP recovery. UpdateInfo caches MaxMp, which the label, the gauges and
 * the recovery animation all depend on, so it must run before MpRecoverAnimation. The recovery
 * coroutine plays the plus icon, then raises the display one point at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SkillMpInfo : MonoBehaviour
{
	[SerializeField] private GameObject defaultPanel;
	
	[SerializeField] private UILabel mpLabel;
	[SerializeField] private UILabel mpMaxLabel;
	[SerializeField] private UIFilledSprite mpGauge;
	[SerializeField] private UIFilledSprite mpGaugeUse;
	
	[SerializeField] private GameObject mpPlusPanel;
	[SerializeField] private UILabel mpPlusLabel;
	
	float maxMp;
	
	void Awake()
	{
		mpPlusPanel.SetActive(false);
		defaultPanel.SetActive(true);
	}
	
	public void UpdateInfo(GolfPlayer player)
	{
		UpdateInfo(player, player.UseSkill);
	}
	public void UpdateInfo(GolfPlayer player, SkillInfo skill)
	{
		maxMp = player.MaxMp;
		UpdateMpLabel(player.BeforeMp, skill);
		UpdateMpGauge(player.BeforeMp, skill);
	}
	
	void UpdateMpLabel(float mp, SkillInfo skill)
	{
		mpMaxLabel.text = string.Format("/{0}", maxMp);
		
		if (skill != null) {
			mp -= skill.GetCost();
		}
		
		// A negative result, meaning the cost exceeds current MP, is wrapped in NGUI color tags so
		// it shows in red.
		if (mp < 0) {
			mpLabel.text = string.Format("[FF0000]{0}[-]", mp);
		} else {
			mpLabel.text = string.Format("{0}", mp);
		}
	}
	
	void UpdateMpGauge(float mp, SkillInfo skill)
	{
		float fill = mp / maxMp;
		
		// The use gauge keeps the full current amount while the main gauge is reduced by the cost,
		// so the gap between them marks the MP to be spent. Example: 30 of 100 MP with cost 10
		// gives 0.3 and 0.2.
		mpGauge.fillAmount = mpGaugeUse.fillAmount = fill;
		
		if (skill != null) {
			float use = skill.GetCost() / maxMp;
			mpGauge.fillAmount -= use;
		}
	}
	
	public IEnumerator MpRecoverAnimation(int beforePoint, int recoverPoint)
	{
		mpPlusPanel.SetActive(true);
		mpPlusLabel.text = string.Format("+{0}", recoverPoint);
		
		var iconAnimation = MpPlusIconAnimation();
		while(iconAnimation.MoveNext())
		{
			yield return iconAnimation.Current;
		}
		
		var gaugeAnimation = MpGaugeAnimation(beforePoint, recoverPoint);
		while(gaugeAnimation.MoveNext())
		{
			yield return gaugeAnimation.Current;
		}
	}
	
	IEnumerator MpPlusIconAnimation()
	{
		Animation animation = mpPlusPanel.GetComponent<Animation>();
		animation.Play();
		yield break;
	}
	
	IEnumerator MpGaugeAnimation(int beforePoint, int recoverPoint)
	{
		List<UITweener> tweens = new List<UITweener>();
		tweens.Add(mpLabel.gameObject.GetComponent<UITweener>());
		tweens.Add(mpGauge.gameObject.GetComponent<UITweener>());
		
		// Recovery stops at MaxMp. Each step waits for one duration of the label tween, so 5
		// points take five tween durations.
		float targetMp = Mathf.Min(maxMp, beforePoint + recoverPoint);
		
		for (int nowMp = beforePoint; nowMp < targetMp; nowMp++)
		{
			UpdateMpLabel(nowMp + 1, null);
			UpdateMpGauge(nowMp + 1, null);
			
			foreach(var tween in tweens)
			{
				tween.ResetToBeginning();
				tween.Play(true);
			}
			
			yield return new WaitForSeconds(tweens[0].duration);
		}
		
		yield break;
	}
}
