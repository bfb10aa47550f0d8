/*
 * Links a Google Play Games account to the game server: after Social authentication it sends
 * SnsActivateAsync with the "g"-prefixed device id and the Google user id. When the request
 * completes it first passes five achievement keys to the dictionary, then picks a dialog from the
 * returned status. Status "1" also stores the device-based login ids; failed authentication shows
 * the error dialog and returns to the title.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GooglePlayGames;
using Solleren.Eagle.Network;

using GC = UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform;

public class GoogleActivate : MonoBehaviour
{
	string snsId;
	string deviceUniqueId;
	WebAPIManager webAPIManager;
	WebAPI webAPI;

	string snsActivationStatus;

	AchievementDictionary dict = new AchievementDictionary();

	void Awake(){
		// Makes Play Games the active Social platform, so Social.localUser below authenticates
		// against it.
		PlayGamesPlatform.Activate();
		webAPIManager = WebAPIManager.GetInstance();
		webAPI = webAPIManager.WebAPI;
	}

	void OnClick(){
		Social.localUser.Authenticate ((bool success) => {
			//handle successful and unsuccessful logins here
			if(success){
				snsId = Social.localUser.id;
				deviceUniqueId = string.Format("g{0}", SystemInfo.deviceUniqueIdentifier);

				var snsActivateAsyncTask = webAPI.Interface.SnsActivateAsync(deviceUniqueId, snsId).OnComplete(status => { 
					// Read with a null check on Result; a null status falls through to the error
					// branch.
					snsActivationStatus = (status.Result != null) ? status.Result.Status : null;
					if (status.IsCompleted){
						// These run on any completed reply, whatever its status.
						dict.defaultAchievements("參加隊伍");
						dict.defaultAchievements("鍊金");
						dict.defaultAchievements("變更裝備");
						dict.defaultAchievements("進行合成");
						dict.defaultAchievements("結束新手教學");
						List<int> tmpList = CharacterHoleInfo.GetUnlockedCourseCodes();
						foreach(int tmp in tmpList) {
						}
						if(snsActivationStatus == "1"){
							string tempInt = SystemInfo.deviceUniqueIdentifier;
							string tempString = (string.Format("device/{0}", tempInt));
							PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.BaseLoginId, tempInt);
							PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.LoginId, tempString);
							PlayerPrefsManager.SetString(PlayerPrefsManager.AppKey.SnsRedirect, ("true"));
							YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_ACTIVATE"), TextManager.Format("GOOGLE_ACTIVATE_MESSAGE"), BackToTitle);
						}
						else if(snsActivationStatus == "2"){
							YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_ACTIVATE"), TextManager.Format("GOOGLE_ACTIVATE_USED_ID"), BackToActivation);
						}
						else {
							YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_ACTIVATE"), TextManager.Format("GOOGLE_ACTIVATE_ERROR"), BackToActivation);
						}
					}
				});
				webAPI.StartTask (snsActivateAsyncTask);
			}else {
				YesNoDialogPanel.Open(TextManager.GetString("GOOGLE_ACTIVATE"), TextManager.Format("GOOGLE_ACTIVATE_ERROR"), BackToTitle);
			}
		});
	}

	private void BackToTitle()
	{
		Eagle.SceneSelector.LoadTitle ();
	}

	private void BackToActivation(){
		Eagle.SceneSelector.LoadActivation ();
	}
}
