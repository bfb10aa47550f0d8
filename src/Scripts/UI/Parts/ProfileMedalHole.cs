/*
 * Shows medal icons for one hole by comparing the player's best stroke count with the hole's par.
 * Awake hides all four icons, and SetHoleInfo stores the record and then refreshes them.
 */
using UnityEngine;

using Solleren.Eagle.Network;

public class ProfileMedalHole : MonoBehaviour
{
    public int  holeNum;
    public HOLE_CATEGORY holeCategory;

    private CharacterHoleInfo holeInfo = null;

    private GameObject medalNormal00;
    private GameObject medalNormal01;
    private GameObject medalNormal02;
    private GameObject holeInOneObj;

    /// <summary>
    /// 0 stands for no hole info or no stroke record. UpdateMedal treats 0 as nothing to show.
    /// </summary>
    public int StrokeRecord
    {
        get
        {
            return ( holeInfo != null && holeInfo.StrokeRecord.HasValue  ) ?
                     holeInfo.StrokeRecord.Value : 0;
        }
    }

    void Awake()
    {
        medalNormal00 = transform.FindChild( "Medal Normal00" ).gameObject;
        medalNormal01 = transform.FindChild( "Medal Normal01" ).gameObject;
        medalNormal02 = transform.FindChild( "Medal Normal02" ).gameObject;
        holeInOneObj  = transform.FindChild( "Hole In One"    ).gameObject;

        medalNormal00.SetActive( false );
        medalNormal01.SetActive( false );
        medalNormal02.SetActive( false );
        holeInOneObj.SetActive( false );
    }

    public void SetHoleInfo( CharacterHoleInfo holeInfo )
    {
        this.holeInfo = holeInfo;

        UpdateMedal();
    }

    public void UpdateMedal()
    {
        // With no record, the medal objects are left as they are, which after Awake means all
        // hidden.
        if( StrokeRecord == 0 )
        {
            return;
        }

        var holeData = holeInfo.GetProfileHoleData();

        // Each medal threshold is clamped to at least 1, so a record of 1 lights all three medals
        // plus the hole-in-one. On a par 4, a record of 3 shows only medalNormal00 (3 <= 3).
        // medalNormal01 needs 2 or fewer, and medalNormal02 needs 1.
        holeInOneObj.SetActive(  StrokeRecord == 1 );
        medalNormal00.SetActive( StrokeRecord <= Mathf.Max( 1, holeData.par - 1 ) );
        medalNormal01.SetActive( StrokeRecord <= Mathf.Max( 1, holeData.par - 2 ) );
        medalNormal02.SetActive( StrokeRecord <= Mathf.Max( 1, holeData.par - 3 ) );
    }
}
