/*
 * Fills one course card. SetInfo shows the course name from CourseTable master data, then gives
 * each hole button set in the inspector the unlocked-hole record that matches it.
 */
using UnityEngine;

using Solleren.Eagle.Network;

public class ProfileMedalCard : MonoBehaviour
{
    [SerializeField]
    private UILabel holeName;

    [SerializeField]
    private ProfileMedalHole[] profileMedalHoles;

    public void SetInfo( int courseID, System.Collections.Generic.List<CharacterHoleInfo> unlockedHoles )
    {
        SetHoleName( courseID );
        SetHoleInfo( courseID, unlockedHoles );
    }

    public void SetHoleInfo( int courseID, System.Collections.Generic.List<CharacterHoleInfo> unlockedHoles )
    {
        foreach( ProfileMedalHole holeButton in profileMedalHoles )
        {
            // A record matches only when its course code, hole number and category all equal the
            // button's. List.Find returns the first match, or null when none matches.
            // unlockedHoles must not be null.
            var unlockedHole = unlockedHoles.Find( ( info ) =>
                        { return info.GetProfileHoleData().master_course_code == courseID &&
                                 info.GetProfileHoleData().hole_num           == holeButton.holeNum &&
                                 info.GetProfileHoleData().category           == holeButton.holeCategory; });

            holeButton.SetHoleInfo( unlockedHole );
        }
    }

    private void SetHoleName( int courseID )
    {
        // The name comes from the CourseTable entry for courseID, which must exist for
        // courseData.name to be read.
        var table = MasterDataManager.Instance.Get<CourseTable>();
        var courseData = table.Get( courseID );
        holeName.text = courseData.name;

    }
}
