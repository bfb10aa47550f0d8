/*
 * Clicking the object calls ShowAchievements on the GooglePlayGameServices singleton.
 */
using UnityEngine;

public class ShowAchievementsButton : MonoBehaviour {
	void OnClick() {
		GooglePlayGameServices.Instance.ShowAchievements();
	}
}
