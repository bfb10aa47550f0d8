/*
 * Links a Facebook account to the game server on click: logs in to Facebook if needed, then sends
 * SnsActivateAsync with the "f"-prefixed device id and the Facebook user id. Every completed reply
 * ends the Facebook session; status "1" also stores device login ids and leads back to the title
 * scene, while other statuses lead back to the activation scene.
 */
using UnityEngine;
using System;

using Solleren.Eagle.Network;

public class FacebookLoginActivationButton : MonoBehaviour
{
	WebAPIManager webAPIManager;
	WebAPI webAPI;

	void Start(){
		webAPIManager = WebAPIManager.GetInstance();
		webAPI = webAPIManager.WebAPI;
	}

	void OnClick(){
		SetInit ();
	}

	private void SetInit(){
		// AuthCallback calls back into this after a successful FB.Login, so validateActivation
		// runs once the session exists.
		if(FB.IsLoggedIn){
			validateActivation ();
		}else{
			FBlogin ();
		}
	}
		
	/// <summary>
	/// Pauses game time (timeScale 0) while the game is hidden and restores 1 when shown.
	/// </summary>
	void onHideUnity(bool isGameShown){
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

	private void validateActivation(){
		string facebookId = (String.Format("f{0}", SystemInfo.deviceUniqueIdentifier)); 
		string id = FB.UserId;

		#region Activate Facebook Account
		#pragma warning disable 0219
		var snsActivateAsyncTask = webAPI.Interface.SnsActivateAsync(facebookId,id).OnComplete(status => {
		if (status.IsCompleted){
				if(status.Result.Status == "1"){
						string tempInt = SystemInfo.deviceUniqueIdentifier;
						string tempString = (string.Format("device/{0}", tempInt));
						PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.BaseLoginId, tempInt);
			      PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.LoginId, tempString);
			      PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.SnsRedirect, ("true"));

						YesNoDialogPanel.Open(TextManager.GetString("FACEBOOK_ACTIVATE"), TextManager.Format("FACEBOOK_ACTIVATE_MESSAGE"), BackToTitle);
						FB.Logout ();

				}else if(status.Result.Status == "2"){
						FB.Logout ();
						YesNoDialogPanel.Open(TextManager.GetString("FACEBOOK_ACTIVATE"), TextManager.Format("FACEBOOK_ACTIVATE_USED_ID"), BackToActivation);

				}else {
						FB.Logout ();
						YesNoDialogPanel.Open(TextManager.GetString("FACEBOOK_ACTIVATE"), TextManager.Format("FACEBOOk_ACTIVATE_ERROR"), BackToActivation);
				}
			}
		});
		webAPI.StartTask (snsActivateAsyncTask);
		#pragma warning restore 0219
		#endregion
	}
		
	private void BackToTitle()
	{
		Eagle.SceneSelector.LoadTitle ();
	}

	private void BackToActivation(){
		Eagle.SceneSelector.LoadActivation ();
	}
}
