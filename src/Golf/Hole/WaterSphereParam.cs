using UnityEngine;

/// <summary>
/// 水球のコライダーに付ける、ボールに掛かる摩擦の強さ
/// </summary>
public class WaterSphereParam : MonoBehaviour
{
  [SerializeField]
  private float friction;

  public float Friction { get { return friction; } }
}
