using UnityEngine;

/// <summary>
/// ボールの真下の地面に丸い影を置く
/// </summary>
public class CircleShadow : MonoBehaviour
{
  [SerializeField]
  private Transform shadow;

  [SerializeField]
  private float offset = 0.01f;

  private int groundLayerMask;

  void Awake()
  {
    groundLayerMask = 1 << LayerMask.NameToLayer("Ground");
  }

  void LateUpdate()
  {
    if (shadow == null) {
      return;
    }
    RaycastHit hit;
    if (Physics.Raycast(transform.position, Vector3.down, out hit, float.MaxValue, groundLayerMask)) {
      shadow.position = hit.point + Vector3.up * offset;
    }
  }
}
