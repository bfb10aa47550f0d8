/*
 * Fills one ranking row from a RankingEntityInfo, and opens the matching profile or guild when
 * ShowProfile is invoked. Setup writes the labels and sprites and keeps the entity id and group
 * type, which ShowProfile reads later.
 */
using Solleren.Eagle.Network;
using Eagle;
using UnityEngine;

public class RankingCard : MonoBehaviour
{
    [SerializeField]
    private UILabel rankLabel;

    [SerializeField]
    private UISprite rankSprite;

    [SerializeField]
    private string classString;

    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UILabel valueLabel;

    [SerializeField]
    private UILabel lastUpdateLabel;

    [SerializeField]
    private UISprite classSprite;

    private int entityId;
    private RANKING_GROUP_TYPE rankingGroupType;

    public void Setup(RankingEntityInfo rankingEntity, RANKING_TYPE rankingType, RANKING_GROUP_TYPE rankingGroupType)
    {
        this.entityId = rankingEntity.EntityId;
        this.rankingGroupType = rankingGroupType;
        rankLabel.text = rankingEntity.Rank.ToString();
        nameLabel.text = rankingEntity.Name;

        // Ranks below 4 get a sprite named from the rank, e.g. rank 2 uses "Rank2"; other ranks
        // hide the sprite.
        if (rankingEntity.Rank < 4)
        {
            rankSprite.spriteName = "Rank" + rankingEntity.Rank;
            rankSprite.gameObject.SetActive(true);
        }
        else
        {
            rankSprite.gameObject.SetActive(false);
        }

        // For class point rankings, Value1 picks the class icon from PlayerRankTable and Value2 is
        // the number shown. Other types show Value1. classString is appended as a suffix in both
        // cases.
        if (rankingType == RANKING_TYPE.CLASS_POINT)
        {
            classSprite.spriteName = PlayerRankTable.GetRankData(rankingEntity.Value1).GetIconName();
            valueLabel.text = rankingEntity.Value2.ToString() + classString;
        }
        else
        {
            valueLabel.text = rankingEntity.Value1.ToString() + classString;
        }

        // Cards without a last-update label skip this. When Value2 is present, it is read as Unix
        // time and shown as month, day and time.
        if (lastUpdateLabel != null)
        {
            if (rankingEntity.Value2.HasValue)
            {
                lastUpdateLabel.text = UnixTime.FromUnixTime(rankingEntity.Value2.Value).ToString("MM/dd HH:mm:ss");
            }
        }
    }

    private void ShowProfile()
	{
		// Team entries open the guild scene for the entity id; individual entries open the profile
		// panel.
		if (this.rankingGroupType == RANKING_GROUP_TYPE.TEAM)
		{
			SceneSelector.LoadGuild(this.entityId);
		}
		else
		{
			ProfileHUDManager.ShowPanel(this.entityId);
		}
	}
}
