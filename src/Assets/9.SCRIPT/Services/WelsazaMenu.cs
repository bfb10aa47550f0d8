/*
 * Shows the login panel unless the stored login id begins with the prefix checked below. When it
 * does, the already-registered panel appears instead.
 */
using UnityEngine;

public class WelsazaMenu : MonoBehaviour {
	[SerializeField]
	private GameObject alreadyRegisteredPanel;
	[SerializeField]
	private GameObject loginPanel;

	void Awake() {
		var loginId = PlayerPrefsManager.GetString(PlayerPrefsManager.AppKey.LoginId);
		if (string.IsNullOrEmpty(loginId) || !loginId.StartsWith("welsaza/")) {
			loginPanel.SetActive(true);
			alreadyRegisteredPanel.SetActive(false);
		}
		else {
			loginPanel.SetActive(false);
			alreadyRegisteredPanel.SetActive(true);
		}
	}
}
