using UnityEngine;

/// <summary>
/// ショットの狙い目となる地点（優先度が小さい順に、届くものを狙う）
/// </summary>
public class ShotPathPointData
{
    public int Priority { get; private set; }
    public Vector3 Position { get; private set; }
    public float Range { get; private set; }

    public ShotPathPointData(int priority, Vector3 position, float range) {
        Priority = priority;
        Position = position;
        Range = range;
    }

    // ボールの位置から、クラブの飛距離（＋この地点の許容範囲）で届くか
    public bool IsReachable(Vector3 ballPosition, float clubDistance) {
        Vector3 diff = Position - ballPosition;
        diff.y = 0f;
        return diff.magnitude <= clubDistance + Range;
    }
}
