/*
 * Toggles a Facebook session from a button: a click while logged in logs out and resets the
 * sprite, otherwise it logs in if needed and then asks the game server to log in with the Facebook
 * id. A successful server reply stores device-based login ids in PlayerPrefs and offers a return
 * to the title scene.
 */
using Facebook;
using UnityEngine;
using System;

using Solleren.Eagle.Network;

public class FacebookLoginButton : MonoBehaviour
{
	WebAPIManager webAPIManager;
	WebAPI webAPI;

	public GameObject facebookLoginButton;
	public GameObject facebookBackground;

	void Awake(){
		Debug.Log ("Start Script");
	}

	void Start(){
		webAPIManager = WebAPIManager.GetInstance();
		webAPI = webAPIManager.WebAPI;
	}

	void OnClick(){
		if(FB.IsLoggedIn){
				Debug.Log ("Session Available");
				FB.Logout();
				facebookBackground.GetComponent<UISprite>().spriteName = "fb_login";
		}else {
				Debug.Log ("Session Not Available");
				SetInit ();
		}
	}

	public void SetInit(){
		// Reached from a click and from AuthCallback after FB.Login succeeds, so a fresh login
		// loops back here once and then goes on to validateLogin.
		if(FB.IsLoggedIn){
			validateLogin ();
		}else{
			FBlogin ();
		}
	}
		
	public void onHideUnity(bool isGameShown){
		if(!isGameShown){
				Time.timeScale = 0;
		}else {
				Time.timeScale = 1;
		}
	}

	private void FBlogin(){
		FB.Login("email,publish_actions", AuthCallback);
	}

	private void AuthCallback(FBResult result){
		if(FB.IsLoggedIn) {
			SetInit ();
		}else {
			Debug.Log("FB Login Failed");
		}
	}

	private void validateLogin(){
		facebookBackground.GetComponent<UISprite> ().spriteName = "fb_logout";
		// The server key is the device identifier prefixed with "f", sent together with the
		// Facebook user id.
		string facebookId = (String.Format("f{0}", SystemInfo.deviceUniqueIdentifier));

		#region Login using Facebook
		#pragma warning disable 0219
		var snsLoginAsyncTask = webAPI.Interface.SnsLoginAsync(facebookId,FB.UserId).OnComplete(status => {
			if (status.IsCompleted){
				Debug.Log ("This is the facebook userid: " + FB.UserId);
				// Status "1" stores the raw device id, "device/" plus that id and SnsRedirect
				// "true"; the dialog is skipped while DeviceIdDialog is open. Status "0" logs out
				// and reports no account.
				if(status.Result.Status == "1"){
					facebookBackground.GetComponent<UISprite> ().spriteName = "fb_login";
					string tempInt = SystemInfo.deviceUniqueIdentifier;
					string tempString = (string.Format("device/{0}", tempInt));
					PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.BaseLoginId, tempInt);
					PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.LoginId, tempString);
					PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.SnsRedirect, ("true"));

					if(DeviceIdDialog.IsOpened()){
					} else {
						YesNoDialogPanel.Open(TextManager.GetString("FACEBOOK_LOGIN"), TextManager.Format("FACEBOOK_LOGIN_MESSAGE"), BackToTitle);
					}

				}else if(status.Result.Status == "0"){
						FB.Logout ();
						YesNoDialogPanel.Open(TextManager.GetString("FACEBOOK_LOGIN"), TextManager.Format("FACEBOOK_LOGIN_NO_ACCOUNT"), BackToTitle);
				}
			}
		});
		webAPI.StartTask(snsLoginAsyncTask);
		#pragma warning restore 0219
		#endregion
	}

	private void BackToTitle()
	{
		Eagle.SceneSelector.LoadTitle ();
	}
}
