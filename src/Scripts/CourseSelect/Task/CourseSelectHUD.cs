/*
 * Sets up the course select screen. When it wakes, it loads the header and guild chat UI under the
 * 2D camera and prepares the tutorial, giving the tutorial state machine this HUD and the forest
 * button's "button" child. On start it fires the tutorial start event, closes the loading screen
 * and shows the unlocked hole window. The return button first closes an open hole unlock dialog
 * and otherwise goes to the main menu.
 */
using UnityEngine;
using Eagle.UI;

/// <summary>
/// コースセレクト画面に使用するHUD
/// </summary>
public class CourseSelectHUD : UIBehaviour 
{
    [SerializeField]
    private Transform ui2dCamera;

    [SerializeField]
    private CourseButton forestButton;

    
	void Awake () 
    {
        Load2DUIObjects();
        TutorialManager.Instance.SetUpTutorial();
        TutorialManager.Instance.AttachCover(ui2dCamera);
        // The tutorial variables are set only when a state machine exists.
        if (TutorialManager.Instance.Fsm != null)
        {
            SetFsmVariables();
        }
	}

    private void SetFsmVariables()
    {
        var valiables = TutorialManager.Instance.Fsm.FsmVariables;
        valiables.GetFsmGameObject("hud").Value = this.gameObject;
        valiables.GetFsmGameObject("TargetGameObject").Value 
            = forestButton.transform.FindChild("button").gameObject;
    }

    void Start() 
    {       
        TutorialManager.Instance.SendEvent("TUTORIAL START");
        Eagle.SceneSelector.CloseNowLoading();
        UnlockedHoleNPCWindow.ShowWindow();
    }
    
    void Load2DUIObjects() 
    {
        var instantiateParent = ui2dCamera.transform;
        LoadChildUI(instantiateParent, "UIs/HeaderUI/Header UI");
        LoadChildUI(instantiateParent, GuildChatUI.chatUIPath);
    }

    void OnPressReturnButton()
    {
        if ( HoleUnlockInformationDialog.IsOpened )
        {
            HoleUnlockInformationDialog.Close();
            return;
        }
        
        Eagle.SceneSelector.LoadMainMenu();
    }

}
