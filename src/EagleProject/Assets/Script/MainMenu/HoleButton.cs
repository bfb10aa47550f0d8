/*
 * Turns a click into a hole selection, unless the button is locked or out of stamina: it looks up
 * the record for holeId in the master hole table and passes it to CharacterHoleInfo.ConfirmHole.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class HoleButton : MonoBehaviour {

  public MainMenuController controller;
  public int holeId;

  UISlicedSprite background;

  bool locked;
  bool outOfStamina;

  void Awake() {
    // Needs a child named "Background" with a UISlicedSprite; blue marks the unlocked state.
    background = transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
    background.color = Color.blue;
  }

  void OnClick() {
    if (!locked && !outOfStamina) {
      HoleTable infos = MasterDataManager.Instance.Get<HoleTable>();
      HOLE_DATA hole = infos.Get(holeId);
      CharacterHoleInfo.ConfirmHole(hole);
    }
  }

  public void Lock() {
    locked = true;
    background.color = Color.gray;
  }

  public void Unlock() {
    locked = false;
    background.color = outOfStamina ? Color.red : Color.blue;
  }
}
