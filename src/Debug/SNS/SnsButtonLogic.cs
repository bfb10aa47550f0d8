/*
 * Removes SNS buttons at startup according to the saved SnsActivation value, keeping only those
 * that fit the linked account.
 */
using UnityEngine;
using GooglePlayGames;

public class SnsButtonLogic : MonoBehaviour
{
	string status;
	public GameObject activation;
	public GameObject google_achievement;

	void Awake(){
		status = PlayerPrefsManager.GetString (PlayerPrefsManager.AppKey.SnsActivation);

		// Any value other than these two is treated as Default.
		if (status != "Google" && status != "Facebook"){
			status = "Default";
		}

		if(status == "Default"){
			Destroy (google_achievement);
		}else if(status == "Google"){
			Destroy (activation);
		}else if(status == "Facebook"){
			Destroy (google_achievement);
			Destroy (activation);
		}
	}
}
