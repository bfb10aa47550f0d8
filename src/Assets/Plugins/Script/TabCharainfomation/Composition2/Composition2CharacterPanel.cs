using UnityEngine;

/// <summary>
/// 合成画面のキャラクターと吹き出し
/// </summary>
public class Composition2CharacterPanel : MonoBehaviour {

	[SerializeField]
	private UILabel messageLabel;
	[SerializeField]
	private TweenAlpha tweenAlpha;

	public void SetMessage(string message) {
		messageLabel.text = message;
	}

	public void Show() {
		gameObject.SetActive(true);
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
	}

	public void ShowNow() {
		gameObject.SetActive(true);
		tweenAlpha.tweenFactor = 1.0f;
		tweenAlpha.Sample(1.0f, true);
	}

	public void Hide() {
		HideNow();
	}

	public void HideNow() {
		gameObject.SetActive(false);
	}
}
