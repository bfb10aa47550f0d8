using UnityEngine;

/// <summary>
/// ナイトメアのランキングウインドウプレハブを起動させるボタン
/// </summary>
public class NightmareRankingPopupButton: MonoBehaviour
{
    /// <summary>
    /// ランキングウィンドウのプレハブ
    /// </summary>
    [SerializeField]
    private GameObject rankingWindowPrefab;

    /// <summary>
    /// ステージコード取得
    /// </summary>
    public int StageCode { get; set; }

    /// <summary>
    /// ボタンの処理
    /// </summary>
    private void OnClick()
    {
        this.OpenRankingWindow();
    }

    /// <summary>
    /// ランキングウィンドウを開く
    /// </summary>
    private void OpenRankingWindow()
    {
        // StageCode is set after instantiation, so the window can read it in Start but not in
        // Awake.
        var window = NGUITools.AddChild(null, this.rankingWindowPrefab).GetComponent<NightmareRankingWindow>();
        window.StageCode = this.StageCode;
    }
}
