/*
 * Shows the player's team name, keeps the team id for callers, and picks a membership badge.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Eagle.UI;

public class ProfileTeam : UIBehaviour
{
    /// <summary>
    /// Set only by SetTeam. It stays 0 until a team has been shown.
    /// </summary>
    public int GuildId
    {
        get;
        private set;
    }

    [SerializeField]
    private GameObject teamBtnObj;

    [SerializeField]
    private UILabel teamNameLabel;

    [SerializeField]
    private UISprite memberShipSprite;

    public void SetTeamButton(bool active)
    {
        teamBtnObj.SetActive(active);
    }

    public void SetTeam( GuildInfo guildInfo, int memberShipType)
    {
        teamNameLabel.text = guildInfo.Name;
        GuildId = guildInfo.Id;

        // Master and sub-master each get their badge sprite, and any other type hides the badge
        // object. The badge branches only change spriteName and do not reactivate the object.
        if( memberShipType == (int)MEMBERSHIP_TYPE.MASTER ) {
            memberShipSprite.spriteName = TeamMember.MasterSpriteName;
        } else if( memberShipType == (int)MEMBERSHIP_TYPE.SUB_MASTER ) {
            memberShipSprite.spriteName = TeamMember.SubMasterSpriteName;
        } else {
            memberShipSprite.gameObject.SetActive( false );
        }
    }
}
