using System;
using UnityEngine;

/// <summary>
/// ナイトメアモードのイベントで詳細ボタンを押したときのホールボタン
/// </summary>
public class NightmareHoleButton: MonoBehaviour
{
    /// <summary>
    /// ホールボタンを押したときに反応する
    /// </summary>
	public event Action<int> onClickButton;

    /// <summary>
    /// ホールの番号
    /// </summary>
    public int HoleNumber { get; set; }

    /// <summary>
    /// ボタンを押したときの発火処理
    /// </summary>
    private void OnClick()
    {
        // NightmareHoleDetailDialog.Start assigns HoleNumber starting from 1. With no subscriber
        // the click is ignored.
        if (this.onClickButton != null)
        {
            this.onClickButton(this.HoleNumber);
        }
    }
}
