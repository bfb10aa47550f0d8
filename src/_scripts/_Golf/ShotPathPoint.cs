using UnityEngine;

/// <summary>
/// コースに置かれたショットの狙い目（ShotPath の子に付ける）
/// </summary>
public class ShotPathPoint : MonoBehaviour {
    [SerializeField] int priority;
    [SerializeField] float range;

    public ShotPathPointData GetData() {
        return new ShotPathPointData(priority, transform.position, range);
    }
}
