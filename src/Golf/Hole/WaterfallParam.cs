using UnityEngine;

/// <summary>
/// 滝のコライダーに付ける、ボールに掛かる摩擦と下向きの力
/// </summary>
public class WaterfallParam : MonoBehaviour
{
  [SerializeField]
  private float friction;

  [SerializeField]
  private float downForce;

  public float Friction { get { return friction; } }

  public float DownForce { get { return downForce; } }
}
