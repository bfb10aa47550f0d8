/*
 * Button that opens the hole unlock information dialog for whatever id was stored in HoleId.
 */
using UnityEngine;
using Eagle.UI;

/// <summary>
/// ホール解除のボタンクラス
/// </summary>
public class HoleLockButton : MonoBehaviour 
{       

    void OnClick()
    {     
        HoleUnlockInformationDialog.Open(HoleId);

    }

    public int HoleId
    {
        get;
        set;
    }
}
