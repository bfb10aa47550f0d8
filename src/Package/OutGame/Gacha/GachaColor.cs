using UnityEngine;

/// <summary>
/// ガチャの色: 箱の残り数の色とレアリティ毎のカードの背景色
/// </summary>
public static class GachaColor {
    static readonly Color[] bgColors = {
        new Color(0.75f, 0.75f, 0.75f), // 1
        new Color(0.55f, 0.8f, 0.55f),  // 2
        new Color(0.5f, 0.7f, 1f),      // 3
        new Color(0.85f, 0.6f, 1f),     // 4
        new Color(1f, 0.8f, 0.3f),      // 5
    };

    /// <summary> 残り無しは灰、残り半分以下は赤、それ以外は白 </summary>
    public static Color Get(int now, int total) {
        if (now <= 0) {
            return Color.gray;
        }
        return now * 2 <= total ? Color.red : Color.white;
    }

    public static Color GetBGColor(int rarity) {
        return bgColors[Mathf.Clamp(rarity, 1, bgColors.Length) - 1];
    }
}
