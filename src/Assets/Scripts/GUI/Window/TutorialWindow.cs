using UnityEngine;
using Eagle.UI;

/// <summary>
/// チュートリアルの説明ウィンドウ
/// messageKey の文言を出し、ボタン付きならボタンのタップを eventReceiver に OnYesButtonClick で知らせる
/// </summary>
public class TutorialWindow : MonoBehaviour
{
	private const string prefabPath = "UIs/TutorialWindow/TutorialWindow";

	[SerializeField]
	UILabel messageLabel;
	[SerializeField]
	GameObject button;

	GameObject eventReceiver;

	public static TutorialWindow Open(string messageKey, GameObject eventReceiver, bool isButton)
	{
		var window = UIBehaviour.LoadChildUIFromPath(UIBehaviour.Find2DUiCamera(false), prefabPath).GetComponent<TutorialWindow>();
		window.eventReceiver = eventReceiver;
		window.messageLabel.text = TextManager.GetString(messageKey);
		window.button.SetActive(isButton);
		return window;
	}

	public void Close()
	{
		NGUITools.Destroy(this.gameObject);
	}

	void OnClickButton()
	{
		if (eventReceiver != null) {
			eventReceiver.SendMessage("OnYesButtonClick", gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
