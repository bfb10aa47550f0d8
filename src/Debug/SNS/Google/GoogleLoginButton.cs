/*
 * Signs in or out of Google Play Games from one button and, after sign-in, asks the game server to
 * log in with the "g"-prefixed device id and Google user id. The sprite name doubles as the login
 * state: "gl_logout" means signed in. Server status "1" stores device-based login ids, "0" signs
 * out and reports no account, "2" shows a fixed message; each dialog returns to the title.
 */
using UnityEngine;
using GooglePlayGames;
using Solleren.Eagle.Network;

public class GoogleLoginButton : MonoBehaviour
{
	string deviceUniqueId;
	string snsId;
	string snsLoginStatus;
	WebAPIManager webAPIManager;
	WebAPI webAPI;

	public GameObject googleBackground;
	public GameObject googleLoginButton;

	void Awake(){
		PlayGamesPlatform.Activate();
		webAPIManager = WebAPIManager.GetInstance();
		webAPI = webAPIManager.WebAPI;
	}

	void OnClick(){
		// State comes from the sprite, not from the platform; the sign-out branch here sets it
		// back to "gl_login".
		if(googleBackground.GetComponent<UISprite> ().spriteName == "gl_logout"){
				GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
				googleBackground.GetComponent<UISprite> ().spriteName = "gl_login";
		}else {
				// Activated again on every sign-in attempt, as well as in Awake.
				PlayGamesPlatform.Activate();
				Social.localUser.Authenticate ((bool success) => {
				if(success){
					snsId = Social.localUser.id;
						Debug.Log ("This is snsId: " + snsId);
					deviceUniqueId = string.Format ("g{0}", SystemInfo.deviceUniqueIdentifier);

					#region Login Using SNS
					#pragma warning disable 0219, 0649
					var snsLoginAsyncTask = webAPI.Interface.SnsLoginAsync(deviceUniqueId, snsId).OnComplete(status => { 
						
						// IsCompleted is not checked here; a null Result yields a null status,
						// which matches no branch and opens no dialog.
						snsLoginStatus = (status.Result != null) ? status.Result.Status : null;
							
						if(snsLoginStatus == "1"){
								string tempInt = SystemInfo.deviceUniqueIdentifier;
								string tempString = (string.Format("device/{0}", tempInt));
								PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.BaseLoginId, tempInt);
								PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.LoginId, tempString);
								PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.SnsRedirect, ("true"));

								// While DeviceIdDialog is open the ids are still saved, but no
								// dialog is shown.
								if(DeviceIdDialog.IsOpened()){
								} else {
									YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_LOGIN"), TextManager.Format("GOOGLE_LOGIN_MESSAGE"), BackToTitle);
								}
							}else if(snsLoginStatus == "0"){
								((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut ();
								YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_LOGIN"), TextManager.Format("GOOGLE_LOGIN_NO_ACCOUNT"), BackToTitle);
							}else if(snsLoginStatus == "2"){
								YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_LOGIN"),"May Login Na", BackToTitle);
							}
					});
					webAPI.StartTask(snsLoginAsyncTask);
					#pragma warning restore 0219, 0649
						#endregion
					}else{
						// Bring up the error popup dialog
						YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_LOGIN"), "An error has occurred. Please try again.", BackToTitle);
					}
				});
		}
	}

	private void BackToTitle()
	{
		Eagle.SceneSelector.LoadTitle ();
	}
}
