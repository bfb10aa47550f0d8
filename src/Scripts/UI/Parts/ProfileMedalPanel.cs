/*
 * Fills the medal overview: a medal counter, a hole counter, and one course card per course id
 * loaded under the grid.
 */
using UnityEngine;

using Eagle.UI;
using Solleren.Eagle.Network;

public class ProfileMedalPanel : UIBehaviour
{
    [SerializeField]
    private UILabel singleMedalLabel;
    [SerializeField]
    private UILabel singleHoleLabel;

    [SerializeField]
    private UIGrid grid;

    [SerializeField]
    private GameObject profileMedalCard;

    public void SetInfo( Solleren.Eagle.Network.CharacterInfo characterInfo, int holeCount, int unlockedHoleCount, System.Collections.Generic.List<CharacterHoleInfo> unlockedHoles )
    {
        SetSingleMedalLabel( characterInfo, holeCount );
        SetSingleHoleLabel( unlockedHoleCount, holeCount );
        SetHoleInfo( unlockedHoles );
    }

    public void SetHoleInfo( System.Collections.Generic.List<CharacterHoleInfo> unlockedHoles )
    {
        // Course ids run from 1 to CharacterHoleInfo.lastCourseId. Each call creates new cards
        // under the grid and does not remove earlier ones.
        int holeSetNum = CharacterHoleInfo.lastCourseId;

        for( int i = 0; i < holeSetNum; ++i )
        {
            AddCard( i + 1, unlockedHoles );
        }
    }

    private void SetSingleMedalLabel( Solleren.Eagle.Network.CharacterInfo characterInfo, int holeCount )
    {
        // The maximum uses integer arithmetic: 18 holes give "x / 27", and 5 holes give 15 / 2 =
        // 7.
        singleMedalLabel.text = string.Format( "{0} / {1}", characterInfo.MedalCount.ToString(), holeCount * 3 / 2 );
    }

    private void SetSingleHoleLabel( int unlockedHoleCount, int holeCount )
    {
        // The denominator is half of holeCount, rounded down; for example, 18 holes show 9.
        singleHoleLabel.text = string.Format( "{0} / {1}", unlockedHoleCount, holeCount / 2 );
    }

    private void AddCard( int courseID, System.Collections.Generic.List<CharacterHoleInfo> unlockedHoles )
    {
        // The card prefab is loaded by path through the UIBehaviour helper as a child of the grid.
        // It must carry a ProfileMedalCard component.
        GameObject card = LoadChildUIFromPath( grid.transform, "UIs/ProfileHUD/Profile Medal HoleSet Card" );
        ProfileMedalCard profileMedalCard = card.GetComponent<ProfileMedalCard>();
        profileMedalCard.SetInfo( courseID, unlockedHoles );
    }
}
