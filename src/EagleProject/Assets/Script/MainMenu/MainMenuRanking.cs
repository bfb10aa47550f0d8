/*
 * Loads the MainMenuRanking prefab under a parent at a given local position, then shows the
 * character's ranking text and plate sprite; the plate stays active only while ReplayBattleSeason2
 * is enabled.
 */
using Solleren.Eagle.Network;
using UnityEngine;

public class MainMenuRanking : MonoBehaviour {

	[SerializeField]
	private UILabel ranking;
	[SerializeField]
	private UISprite plate;

    public static MainMenuRanking AppendTo(Transform parent, Vector3 pos) {
        var prefab 
            = Eagle.UI.UIBehaviour.LoadChildUIFromPath(parent, "UIs/MainMenu/MainMenuRanking");
        prefab.transform.localPosition = pos;
        return prefab.GetComponent<MainMenuRanking>();
    }

    public void UpdateInfo(CharacterInfo characterInfo) {
        gameObject.SetActive(EnabledFeatures.Instance.IsFeatureEnabled("ReplayBattleSeason2"));
        ranking.text = characterInfo.Ranking;
        plate.spriteName = characterInfo.PlateName;
    }
}
