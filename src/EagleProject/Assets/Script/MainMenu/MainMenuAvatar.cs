/*
 * Passes NGUI click and drag messages on an avatar to subscribers, with the avatar itself as the
 * first argument so listeners know which one was hit; Model looks up the AvatarModel component on
 * every access.
 */
using UnityEngine;
using System;
using Solleren.Eagle.Network;

public class MainMenuAvatar : MonoBehaviour {

  public CharacterEquipmentInfo EquipmentInfo { get; set; }
  public CharacterInfo CharacterInfo { get; set; }

  public AvatarModel Model { get { return GetComponent<AvatarModel>(); } }
  public event Action<MainMenuAvatar> onClickAvatar;
  public event Action<MainMenuAvatar, Vector2> onDragAvatar;

  void OnClick() {
    if (onClickAvatar != null) {
      onClickAvatar(this);
    }
  }

  void OnDrag(Vector2 delta) {
    if (onDragAvatar != null) {
      onDragAvatar(this, delta);
    }
  }
}
