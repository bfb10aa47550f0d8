using UnityEngine;

/// <summary>
/// タップされたら Google Analytics にイベントを送る
/// </summary>
public class GoogleAnalyticsTrigger : MonoBehaviour
{
	public string Category { get; set; }
	public string Action { get; set; }
	public string Label { get; set; }

	void OnClick()
	{
		GoogleAnalytics.Instance.TrackEvent(Category, Action, Label, 0);
	}
}
