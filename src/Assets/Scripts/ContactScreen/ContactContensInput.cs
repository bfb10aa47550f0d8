/*
 * When the input loses selection, it sends OnSubmitContentText to the HUD object so the HUD stores
 * the typed text.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class ContactContensInput : MonoBehaviour
{
    [SerializeField]
    private GameObject contactHUDObject;

    private void OnSelect(bool selected)
    {
        if (selected == false)
        {
            contactHUDObject.SendMessage("OnSubmitContentText", null);
        }
    }
}
