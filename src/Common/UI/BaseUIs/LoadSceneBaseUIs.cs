/*
 * On Awake, loads the header and guild chat UIs as children of the UICamera found below this
 * object, and keeps the header's HeaderUI.
 */
using UnityEngine;
using Eagle.UI;

public class LoadSceneBaseUIs : UIBehaviour
{

    [HideInInspector]
    public HeaderUI Header;


    void Awake()
    {
        UICamera uiCamera =transform.GetComponentInChildren<UICamera>();
        Transform camTransform = uiCamera.transform;

        // Create Header
        Header = LoadChildUI(camTransform, "UIs/HeaderUI/Header UI").GetComponent<HeaderUI>();

       
        LoadChildUI(camTransform, GuildChatUI.chatUIPath);



      
    }




    
}
