/*
 * Dialog for accepting or postponing a challenger encounter. SetUpMessage must run before either
 * button, because it loads the hole set that the receive check reads; it also shows the encounter
 * panel with the opponent, hole set name and stamina cost. Accepting needs enough expected
 * stamina; otherwise the stamina recovery dialog opens and this dialog stays. Both paths close by
 * sending Destroy up the hierarchy.
 */
using UnityEngine;
using System;

public class EncountDialog : MonoBehaviour 
{
    [SerializeField]
    private UIPanel encountPanel;

    [SerializeField]
    private UIPanel reservePanel;

    [SerializeField]
    private UILabel challengerLabel;

    [SerializeField]
    private UILabel holeSetLabel;

    [SerializeField]
    private UILabel staminaLabel;

    [SerializeField]
    private UILabel encountMessageLabel;

    [SerializeField]
    private UILabel reserveMessageLabel;

    private HOLE_SET_DATA holeSetData;

    public event Action onReserve;
    public event Action onReceive;

    void Awake()
    {
        // Both panels stay hidden until SetUpMessage shows the encounter panel.
        encountPanel.gameObject.SetActive(false);
        reservePanel.gameObject.SetActive(false);
    }

    public void SetUpMessage(int masterHoleSetCode, string opponentName)
    {
        encountPanel.gameObject.SetActive(true);
        holeSetData = MasterDataManager.Instance.Get<HoleSetTable>().Get(masterHoleSetCode);
        challengerLabel.text = opponentName;
        holeSetLabel.text = holeSetData.set_name;
        staminaLabel.text = holeSetData.stamina_cost.ToString();
        encountMessageLabel.text = TextManager.GetString("ENCOUNT_INFORMATION");
        reserveMessageLabel.text = TextManager.GetString("ENCOUNT_RESERVE");
    }

    void OnReceiveButton()
    {
        // For example, with 3 expected stamina and a cost of 5, the recovery dialog opens and
        // onReceive does not run.
        if ( WebAPIManager.GetInstance().CharacterInfo.ExpectedStamina < holeSetData.stamina_cost)
        {
            RecoverStaminaDialog.Open(holeSetData.stamina_cost, null);
            return;
        }
        if (onReceive != null)
        {
            onReceive();
        }
        Close();
    }

    void OnReserveButton()
    {
        // When the once-flag read returns true, the button switches to the reserve explanation
        // panel and returns without running onReserve.
        if (IsShowOnceReserveDialog())
        {
            encountPanel.gameObject.SetActive(false);
            reservePanel.gameObject.SetActive(true);
            return;
        }

        if (onReserve != null)
        {
            onReserve();
        }
        Close();
    }

    private bool IsShowOnceReserveDialog()
    {
        return PlayerPrefsManager.ReadOnceFlag< PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.ChallengerEncountReserveDialog);
    }

    private void Close()
    {
        SendMessageUpwards("Destroy");
    }

    /// <summary>
    /// The Android back button counts as postponing and marks the event as handled.
    /// </summary>
    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        listener.EventReceived = true;
        OnReserveButton();
    }
}
