using UnityEngine;

/// <summary>
/// 障害物（岩・木など）のコライダーに付ける、ボールに掛かる摩擦の強さ
/// </summary>
public class ObstacleParam : MonoBehaviour
{
  [SerializeField]
  private float friction;

  public float Friction { get { return friction; } }
}
