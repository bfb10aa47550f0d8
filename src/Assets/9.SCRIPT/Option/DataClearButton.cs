/*
 * Uses the same long-press confirmation as the cache-clear button. Confirming wipes the cache and
 * all PlayerPrefs and then loads the Title scene.
 */
using UnityEngine;

public class DataClearButton : MonoBehaviour {
	private const float ignoreTime = 0.5f;

	private float pressTime = 0f;
	private bool isButtonPressed = false;

	void OnPress(bool isPressed) {
		isButtonPressed = isPressed;

		if (!isPressed) {
			// A release at or under ignoreTime seconds opens nothing.
			if (pressTime > ignoreTime) {
				OpenConfirmDialog();
			}
			pressTime = 0f;
		}
	}

	void Update () {
		if (isButtonPressed) {
			pressTime += Time.deltaTime;
		}
	}

	void OpenConfirmDialog() {
		Transform parent = transform.root.GetComponentInChildren<UICamera>().transform;
		var dialog = YesNoDialogPanel.CreateDialog(parent, TextManager.GetString("CLEAR_DATA_DIALOG_CONFIRM"), TextManager.GetString("CLEAR_DATA_DIALOG_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_NO);
		dialog.onYesClick += OnYesButtonClick;
		dialog.LeftButtonText = TextManager.GetString("CLEAR_DATA_DIALOG_CLOSE");
		dialog.RightButtonText = TextManager.GetString("CLEAR_DATA_DIALOG_EXECUTE");
	}

	void OnYesButtonClick() {
		// キャッシュデータの削除
		Caching.CleanCache();
		// ゲーム起動時保存データの削除
		LoadingIndicator.Create(string.Empty);
		LoadingIndicator.Show();
		PlayerPrefs.DeleteAll();
		// The Title scene is loaded after DeleteAll, so it starts with no saved preferences.
		Application.LoadLevel("Title");
	}
}
