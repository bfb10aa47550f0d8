/*
 * Fills one season card with a name, term, rank icon and rank points, taking the icon name from
 * PlayerRankTable for the rank. Only the current-season card has its point title replaced with the
 * PROFILE_CLASS text.
 */
using Eagle.UI;
using UnityEngine;

public class ProfileClassCard : UIBehaviour
{
    [SerializeField] private UILabel seasonNameLabel;
    [SerializeField] private UILabel seasonTermLabel;
    [SerializeField] private UISprite rankSprite;
    [SerializeField] private UILabel rankPointsLabel;
    [SerializeField] private UILabel pointTitleLabel;

    public void SetInfo(string seasonName, string seasonTerm, int rank, string rankPoints, bool isCurrentSeason)
    {
        seasonNameLabel.text = seasonName;
        seasonTermLabel.text = seasonTerm;
        rankSprite.spriteName = PlayerRankTable.GetRankData(rank).GetIconName();
        rankPointsLabel.text = rankPoints;

        // 一番上のカードは塗替え
        if (isCurrentSeason)
        {
            pointTitleLabel.text = TextManager.GetString("PROFILE_CLASS");
        }
    }
}
