using UnityEngine;

/// <summary>
/// 画面全体を覆う黒いカバー（下のUIへのタップも止める）
/// </summary>
public class ScreenCover : FullScreenCover
{
}
