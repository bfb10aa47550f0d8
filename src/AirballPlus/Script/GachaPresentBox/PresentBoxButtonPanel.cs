/*
 * Forwards three button handlers to the single onReceiveButton callback, each with a receive type:
 * accept sends All, the equip button sends Equipment and the other button sends Other. With no
 * subscriber, a press does nothing.
 */
using UnityEngine;

public class PresentBoxButtonPanel : MonoBehaviour
{
    public System.Action<PresentBoxTablePanel.RECEIVE_TYPE> onReceiveButton; 

    void OnAcceptButton ()
    {
        if(this.onReceiveButton != null)
            this.onReceiveButton(PresentBoxTablePanel.RECEIVE_TYPE.All);
    }    

    void OnEquipeButton ()
    {
        if(this.onReceiveButton != null)
            this.onReceiveButton(PresentBoxTablePanel.RECEIVE_TYPE.Equipment);
    }
    
    void OnOtherButton ()
    {
        if(this.onReceiveButton != null)
            this.onReceiveButton(PresentBoxTablePanel.RECEIVE_TYPE.Other);
    }
}
