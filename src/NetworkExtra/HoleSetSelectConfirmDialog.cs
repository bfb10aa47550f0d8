/*
 * Shows a three-choice dialog in which each click raises its own event, if anything is subscribed,
 * and then destroys the dialog's parent object. The handler therefore runs before the dialog
 * disappears, and each dialog is used once.
 */
using System;
using UnityEngine;

public class HoleSetSelectConfirmDialog : MonoBehaviour
{
    [SerializeField]
    private GameObject cancelButton;
    [SerializeField]
    private GameObject rematchingButton;
    [SerializeField]
    private GameObject oneselfButton;

    public event Action onCancel;

    public event Action onRematching;

    public event Action onOneself;

    public void OnCancelClick()
    {
        if (this.onCancel != null)
            this.onCancel();
        // If there is no parent to destroy, the click only raises the event and the dialog is left
        // in place.
        if (this.transform == null || this.transform.parent == null)
            return;
        NGUITools.Destroy(this.transform.parent.gameObject);
    }

    public void OnRematchingClick()
    {
        if (this.onRematching != null)
            this.onRematching();
        if (this.transform == null || this.transform.parent == null)
            return;
        NGUITools.Destroy(this.transform.parent.gameObject);
    }

    public void OnOneselfClick()
    {
        if (this.onOneself != null)
            this.onOneself();
        if (this.transform == null || this.transform.parent == null)
            return;
        NGUITools.Destroy(this.transform.parent.gameObject);
    }
}
