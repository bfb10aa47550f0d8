/*
 * A trial button that opens the trial scene only when the hole with HoleUnlockCode is unlocked and
 * cleared; otherwise it shows a yes-only locked dialog. The status is worked out once in Awake,
 * which also greys the button, and it is not refreshed later.
 */
using UnityEngine;
using Eagle;
using System;
using Solleren.Eagle.Network;

public class TapToTrial : MonoBehaviour
{
    [SerializeField] private GameObject YesNoDialogPrefab;
    [SerializeField] private int HoleUnlockCode;
    
    private bool CNT_Trial_Status = false;
    private UISprite TrialButtonSprite;

    void Awake()
    {

        // Expects a child named "Trial Button Bg" carrying a UISprite; IsCNT_TrialOpen colours it.
        TrialButtonSprite = transform.FindChild("Trial Button Bg").GetComponent<UISprite>();
        IsCNT_TrialOpen();

    }

	public void OnClick ()
    {
        OpenTrial();  
	}

    private void OpenTrial()
    {
       if(CNT_Trial_Status)
        {
            SceneSelector.LoadTrial();
        }
        else
        {
            string trialLockedMssg = TextManager.GetString("TRIAL_LOCKED_MESSAGE");
            // The dialog is parented to the object named "2D UI Camera".
            Transform parent = GameObject.Find("2D UI Camera").transform;
            YesNoDialogPanel.CreateDialog(parent, trialLockedMssg, TextManager.GetString("TRIAL_LOCKED_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
            Debug.Log("DEV DEBUG: Process has been called to Open the CNT Trial - No access");
        }
    
    }

    private void IsCNT_TrialOpen()
    {
        // A hole that is not unlocked leaves the status false.
        if (CharacterHoleInfo.GetUnlockedHoleCodes().Contains(HoleUnlockCode))
        {
            CharacterHoleInfo trial = CharacterHoleInfo.GetUnlockedHoleInfo(HoleUnlockCode);
            CNT_Trial_Status = trial.IsClear();
        }

        // White when the trial is open, grey when it is locked.
        Color buttonColor = Color.white;
        if (CNT_Trial_Status == false)
        {
            buttonColor = Color.grey;
        }
        TrialButtonSprite.color = buttonColor;
    }
}
