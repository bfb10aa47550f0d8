/*
 * Shows one top-ranking entry and opens that character's profile. SetFromRankingEntityInfo fills
 * in the rank and name. When the entry is the logged-in character, it also recolors the
 * background, labels and name banners with the fixed self tints.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class RankingTopEntry : MonoBehaviour
{
    [SerializeField]
    private UISprite rankIcon;

    [SerializeField]
    private UILabel rankLabel;

    [SerializeField]
    private UIButtonScale profileButton;

    [SerializeField]
    private UILabel profileNameLabel;

    [SerializeField]
    private UISprite backgroundSprite;

    [SerializeField]
    private UILabel profileLabel1;

    [SerializeField]
    private UILabel profileLabel2;

    [SerializeField]
    private UISprite profileNameBan;

    [SerializeField]
    private UISprite profileNameBan2;

    /// <summary>
    /// Set by the last SetFromRankingEntityInfo call and read by OpenProfile.
    /// </summary>
    private int characterId;

    private Color32 backgroundSelfTint = new Color32(1, 146, 146, 255);
    private Color32 label1SelfTint = new Color32(0, 60, 61, 255);
    private Color32 label2SelfTint = new Color32(3, 59, 58, 255);
    private Color32 ban1SelfTint = new Color32(0, 133, 205, 255);
    private Color32 ban2SelfTint = new Color32(1, 142, 162, 255);

    public void SetFromRankingEntityInfo(RankingEntityInfo rankingEntity)
    {
        // A null entry leaves the row unchanged.
        if (rankingEntity == null) return;

        this.characterId = rankingEntity.EntityId;

        // Ranks 1 to 3 get a "RankN" icon; other ranks keep the icon already set on the sprite.
        if (rankingEntity.Rank < 4)
        {
            rankIcon.spriteName = "Rank" + rankingEntity.Rank;
        }

        rankLabel.text = rankingEntity.Rank.ToString();
        profileNameLabel.text = rankingEntity.Name;

        // Only the logged-in character's entry is recolored; other entries keep their existing
        // colors.
        if (WebAPIManager.GetInstance().CharacterInfo.Id == characterId)
        {
            backgroundSprite.color = backgroundSelfTint;
            profileLabel1.color = label1SelfTint;
            profileLabel2.color = label2SelfTint;
            profileNameBan.color = ban1SelfTint;
            profileNameBan2.color = ban2SelfTint;
        }
    }

    private void OpenProfile()
    {
        ProfileHUDManager.ShowPanel(characterId);
    }
}
