/*
 * Counts down to the time given to SetTimer. Each Update whose DateTime.Now differs from the last
 * refresh rewrites the separate hour, minute and second labels, and the combined label, when they
 * are assigned.
 */
using System;
using Eagle.UI;
using UnityEngine;

public class TeamEventCountDownTimer : MonoBehaviour {
	[SerializeField] private UILabel hour;
	[SerializeField] private UILabel minute;	
	[SerializeField] private UILabel second;
	[SerializeField] private UILabel all;

	private DateTime updatedAt;
	private DateTime endAt;

	public void SetTimer(DateTime endAt) {
		this.endAt = endAt;
	}

	public void Update() {
		var now = DateTime.Now;
		if(now == this.updatedAt) {
			return;
		}
		updatedAt = now;
		// After the end time the display holds at 0:00:00. Days are not shown, so a gap of 26
		// hours reads 2:00:00.
		var diff = this.endAt - now;
		if(diff < TimeSpan.Zero) {
			diff = TimeSpan.Zero;
		}
		if(this.hour != null && this.minute != null && this.second != null) {
			this.hour.text = string.Format("{0:D1}", diff.Hours);
			this.minute.text = string.Format("{0:D2}", diff.Minutes);
			this.second.text = string.Format("{0:D2}", diff.Seconds);
		}
		if(this.all != null) {
			this.all.text = string.Format("{0:D1}:{1:D2}:{2:D2}", diff.Hours, diff.Minutes, diff.Seconds);
		}
	}
}
