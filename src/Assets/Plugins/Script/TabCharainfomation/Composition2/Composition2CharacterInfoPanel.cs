using UnityEngine;

/// <summary>
/// 合成画面の操作の案内
/// </summary>
public class Composition2CharacterInfoPanel : MonoBehaviour {

	[SerializeField]
	private UILabel messageLabel;

	public void SetMessage(string message) {
		messageLabel.text = message;
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
