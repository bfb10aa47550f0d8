/*
 * Opens the achievements screen on click, only when signed in to Google Play Games.
 */
using UnityEngine;

public class GoogleAchievement : MonoBehaviour
{
	void OnClick(){
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated ()) {
			//Show achievement success UI
			UnityEngine.Social.ShowAchievementsUI ();
		}
	}
}
