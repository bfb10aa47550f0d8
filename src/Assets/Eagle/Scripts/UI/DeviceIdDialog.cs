/*
 * Shows a device-ID dialog, only one at a time. Its callback stores a login ID built from this
 * device's identifier, signs out of Google Play Games and loads the title scene. isOpened blocks a
 * second Open until BackToTitle clears it.
 */
using UnityEngine;
using GooglePlayGames;
using Eagle;

public class DeviceIdDialog
{

	static bool isOpened = false;

	public static bool IsOpened()
	{
		return isOpened;
	}

	public static void Open ()
	{
		if(isOpened) {
			return ;
		}
		isOpened = true;

        YesNoDialogPanel.Open(
            TextManager.GetString("DEVICE_ID_TITLE"),
            TextManager.Format("DEVICE_ID_TEXT"),
            DeviceIdDialog.BackToTitle);

	}

	public static void BackToTitle()
	{
		PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.SnsCurrentDeviceId, null); // とりあえず消しとく
		var baseLoginId = SystemInfo.deviceUniqueIdentifier;
		// The login ID is the device identifier prefixed with "device/".
		var loginId     = string.Format("device/{0}", baseLoginId);
		PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.BaseLoginId, baseLoginId);
		PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.LoginId, loginId);

		((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();

		// Cleared before the scene load, so the dialog can be opened again afterwards.
		isOpened = false;
		SceneSelector.LoadTitle ();
	}
}
