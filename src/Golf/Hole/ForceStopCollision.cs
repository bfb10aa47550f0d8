/*
 * Gives any rigidbody that hits this collider drag and angular drag of 1000, so it stops almost at
 * once.
 */
using UnityEngine;

public class ForceStopCollision : MonoBehaviour
{
  private static readonly float forceStopDrag = 1000f;
  private static readonly float forceStopAngularDrag = 1000f;

  // NOTE: 突き抜けてしまったボールがColliderの外へ飛び出すのを防止する(突き抜けバグが見つかった場合の緊急対処用修正です)

  void OnCollisionEnter(Collision coll) {
    coll.rigidbody.drag = forceStopDrag;
    coll.rigidbody.angularDrag = forceStopAngularDrag;
  }
}
