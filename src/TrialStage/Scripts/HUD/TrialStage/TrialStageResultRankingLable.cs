/*
 * Holds one ranking row's display data, together with the row component that shows it. The row
 * chooses between the player's and other members' name variants and shows a rank-up badge. Call
 * SetInfo before SetActive, because SetActive reads the isMine and rankUp values that SetInfo
 * stores.
 */
using UnityEngine;


using Solleren.Eagle.Network;

public class TRIAL_STAGE_RESULT_RANKING_DATA
{
    public string score;
    public string unit;
    public bool isMine;
    public bool rankUp;
    public int characterId;
    public string characterName;
}

public class TrialStageResultRankingLabel : MonoBehaviour
{
    [SerializeField]
    private GameObject otherRoot;

    [SerializeField]
    private UILabel otherNameLabel;

    [SerializeField]
    private GameObject playerRoot;

    [SerializeField]
    private UILabel playerNameLabel;

    [SerializeField]
    public GameObject playerRankup;

    [SerializeField]
    private GameObject recordRoot;

    [SerializeField]
    private UILabel scoreLabel;

    [SerializeField]
    private UILabel unitLabel;

    private int characterId;
    private bool isMine;
    private bool rankUp;

    /// <summary>
    /// With active true and isMine set, otherRoot ends off and playerRoot on. playerRoot and the
    /// badge are only touched when their flag is set, but deactivating the row's own GameObject
    /// hides all children anyway.
    /// </summary>
    public void SetActive(bool active)
    {
        base.gameObject.SetActive(active);
        otherRoot.SetActive(active);
        if (isMine && playerRoot)
        {
            otherRoot.SetActive(!active);
            playerRoot.SetActive(active);
        }
        if (rankUp && playerRankup)
        {
            playerRankup.SetActive(active);
        }
        recordRoot.SetActive(active);
    }

    /// <summary>
    /// playerNameLabel is optional and is filled only when assigned, while otherNameLabel,
    /// scoreLabel and unitLabel must always be assigned.
    /// </summary>
    public void SetInfo(TRIAL_STAGE_RESULT_RANKING_DATA rankingData)
    {
        characterId = rankingData.characterId;
        isMine = rankingData.isMine;
        rankUp = rankingData.rankUp;
        otherNameLabel.text = rankingData.characterName;
        if (playerNameLabel)
        {
            playerNameLabel.text = rankingData.characterName;
        }
        scoreLabel.text = rankingData.score;
        unitLabel.text = rankingData.unit;
    }

    private void ShowProfile()
    {
        // Uses the character id stored by the last SetInfo.
        ProfileHUDManager.ShowPanel(characterId, true);
    }

}
