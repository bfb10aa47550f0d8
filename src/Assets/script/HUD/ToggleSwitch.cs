/*
 * A two-state switch shown by fading between two sprites. Each click handler acts only from its
 * own state: it flips CurrentState, notifies OnChange listeners and then swaps the alphas.
 */
using System;
using UnityEngine;

public class ToggleSwitch : MonoBehaviour {
  public enum State {
    Normal,
    Toggle
  }

  [SerializeField]
  private GameObject normal;

  [SerializeField]
  private GameObject toggle;

  private UISprite normalSprite;

  private UISprite toggleSprite;

  public event Action<State> OnChange;

  public State CurrentState { get; private set; }

  public void Awake() {
    this.normalSprite = this.normal.GetComponent<UISprite>();
    this.toggleSprite = this.toggle.GetComponent<UISprite>();

    // The switch starts in Normal. Clear resets the state and the sprites without raising
    // OnChange.
    this.Clear();
  }

  public void Clear() {
    this.CurrentState = State.Normal;
    this.normalSprite.alpha = 1;
    this.toggleSprite.alpha = 0;
  }

  private void OnNormalClick() {
    if (this.CurrentState == State.Toggle) {
      return;
    }

    // The state changes before dispatch, so listeners that read CurrentState see the new value.
    this.CurrentState = State.Toggle;
    this.DispatchOnChangeEvent();

    this.normalSprite.alpha = 0;
    this.toggleSprite.alpha = 1;
  }

  private void OnToggleClick() {
    if (this.CurrentState == State.Normal) {
      return;
    }

    this.CurrentState = State.Normal;
    this.DispatchOnChangeEvent();

    this.normalSprite.alpha = 1;
    this.toggleSprite.alpha = 0;
  }

  private void DispatchOnChangeEvent() {
    if (this.OnChange != null) {
      this.OnChange(this.CurrentState);
    }
  }
}
