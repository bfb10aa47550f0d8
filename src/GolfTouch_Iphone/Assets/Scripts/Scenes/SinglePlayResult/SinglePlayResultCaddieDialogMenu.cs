/*
 * Sets up the result-screen menu for retrying the same hole or going on to the next one. Awake
 * caches the shared FinishHoleResponse and CharacterHoleInfo along with the current CharacterInfo,
 * then fills the stamina labels. It also chooses the next-hole state: hidden when this is the last
 * hole, available when the response names a next hole, otherwise locked with the reason shown.
 * Both press handlers compare ExpectedStamina with the hole's cost. They either open the recovery
 * dialog, which refreshes through UpdateStaminaValue, or confirm the hole.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Eagle;

/// <summary>
/// Single play result caddie dialog menu.
/// </summary>
public class SinglePlayResultCaddieDialogMenu : MonoBehaviour
{
    #region Member
    [SerializeField]
    private UILabel currentStaminaLabel;
    [SerializeField]
    private UILabel retryStaminaLabel;
    [SerializeField]
    private UILabel nextStaminaLabel;

    [SerializeField]
    public GameObject RetryButton;
    [SerializeField]
    public GameObject NextButton;

    [SerializeField]
    private GameObject nextStaminaBalloon;

    [SerializeField]
    private UIPanel parLockedPanel;

    [SerializeField]
    private UIPanel checkLockedPanel;

    [SerializeField]
    private HoleLockButton holeLockButton;


    [SerializeField]
    private UILabel npcMessageLabel;

    private FinishHoleResponse finishHoleResponse;
    private CharacterHoleInfo holeInfo;
    private Solleren.Eagle.Network.CharacterInfo characterInfo;
    /// <summary>
    /// Grey applied to the label of a disabled button.
    /// </summary>
    private static readonly Color32 disabledColor = new Color32(150, 150, 150, 255);

    #endregion

    #region abstract methods
    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        finishHoleResponse = SharedObjectManager.Get<FinishHoleResponse>();
        holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        characterInfo = WebAPIManager.GetInstance().CharacterInfo;
        UpdateStaminaValue();
        UpdateButtonInfo();
    }

    private void UpdateStaminaValue()
    {
        // Also refreshes the cached characterInfo, so presses after a stamina recovery compare
        // against the new values.
        characterInfo = WebAPIManager.GetInstance().CharacterInfo;
        currentStaminaLabel.text = characterInfo.Stamina.ToString();
    }

    private void UpdateButtonInfo()
    {
        // The retry cost is the current hole's stamina cost.
        int stamina = holeInfo.GetHoleData().stamina_cost;
        retryStaminaLabel.text = ComposeConsumingText(stamina);

        // Names the boolean passed to UpdateNextHoleMessage; it is negated for the retry message.
        const bool NextHoleAvailable = true;
        if (CharacterHoleInfo.IsEndOfHole(holeInfo.MasterHoleCode))
        {
            UpdateNextHoleMessage(!NextHoleAvailable);
            HideNextHole();
        }
        else if (finishHoleResponse != null && finishHoleResponse.NextCharacterHoleInfo != null)
        {
            UpdateNextHoleMessage(NextHoleAvailable);
            UpdateLockedBalloon(false);
            HoleTable table = MasterDataManager.Instance.Get<HoleTable>();
            HOLE_DATA nextHole = table.Get(finishHoleResponse.NextCharacterHoleInfo.MasterHoleCode);
            nextStaminaLabel.text = ComposeConsumingText(nextHole.stamina_cost);
            // The unlock time is recorded only when the response lists newly unlocked holes.
            if (finishHoleResponse.UnlockedHoleIds.Count > 0)
            {
                PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastHoleUnlockTime, System.DateTime.Now);
            }
        }
        else
        {
            // No next-hole info in the response means the next hole is still locked, so the lock
            // reason is shown and the Next button is disabled.
            UpdateNextHoleMessage(!NextHoleAvailable);
            UpdateLockedBalloon(true);
            DisableButton(NextButton);
        }
    }
    #endregion

    #region inspector field event methods
    private void OnPressRetryButton()
    {
        // Uses ExpectedStamina rather than the Stamina value shown on the label. When short, the
        // recovery dialog is opened with the needed amount.
        if (characterInfo.ExpectedStamina < holeInfo.GetHoleData().stamina_cost)
        {
            RecoverStaminaDialog.Open(holeInfo.GetHoleData().stamina_cost, UpdateStaminaValue);
        }
        else
        {
            holeInfo.ConfirmHole();
        }
    }

    private void OnPressNextHoleButton()
    {
        // The cost is looked up from master data by the next hole's code before comparing it with
        // stamina.
        if (finishHoleResponse.NextCharacterHoleInfo != null)
        {
            HoleTable table = MasterDataManager.Instance.Get<HoleTable>();
            HOLE_DATA nextHole = table.Get(finishHoleResponse.NextCharacterHoleInfo.MasterHoleCode);

            if (characterInfo.ExpectedStamina < nextHole.stamina_cost)
            {
                RecoverStaminaDialog.Open(nextHole.stamina_cost, UpdateStaminaValue);
            }
            else
            {
                CharacterHoleInfo.ConfirmHole(nextHole);
            }
        }
        else
        {
            Debug.LogWarning("[GOLF COURSE] There was no next hole code, cannot start next hole");
        }
    }
    #endregion

    #region private methods
    private string ComposeConsumingText(int stamina)
    {
        return TextManager.Format("STAMINA_CONSUMING", stamina.ToString());
    }

    /// <summary>
    /// Turning off the scale, message, button and collider components stops all input. The label is
    /// greyed and the sprite swapped. Each component must exist on the button or its child.
    /// </summary>
    private void DisableButton(GameObject button)
    {
        button.GetComponent<UIButtonScale>().enabled = false;
        button.GetComponent<UIButtonMessage>().enabled = false;
        button.GetComponent<UIButton>().enabled = false;
        button.GetComponent<BoxCollider>().enabled = false;
        button.GetComponentInChildren<UILabel>().color = disabledColor;
        button.GetComponentInChildren<UISlicedSprite>().spriteName = "button all_C";
    }

    private void UpdateLockedBalloon(bool locked)
    {
        // Finds the hole after this one in the master table. If there is none, all next-hole UI is
        // hidden.
        HOLE_DATA nextHole = MasterDataManager.Instance.Get<HoleTable>().GetNextHole(holeInfo.MasterHoleCode);

        if (nextHole == null)
        {
            HideNextHole();
            return;
        }

        if (locked)
        {
            // The par panel shows when unlocking needs the previous hole cleared, and the check
            // panel shows otherwise. The lock button is given the next hole's code.
            var needClear = nextHole.IsUnlockByPreviousHoleClear();
            parLockedPanel.gameObject.SetActive(needClear);
            checkLockedPanel.gameObject.SetActive(!needClear);
            holeLockButton.gameObject.SetActive(true);
            holeLockButton.HoleId = nextHole.code;
            nextStaminaBalloon.SetActive(false);
        }
        else
        {
            parLockedPanel.gameObject.SetActive(false);
            checkLockedPanel.gameObject.SetActive(false);
            holeLockButton.gameObject.SetActive(false);
            nextStaminaBalloon.SetActive(true);
        }
    }

    private void HideNextHole()
    {
        NextButton.SetActive(false);
        nextStaminaBalloon.SetActive(false);
        parLockedPanel.gameObject.SetActive(false);
        checkLockedPanel.gameObject.SetActive(false);
        holeLockButton.gameObject.SetActive(false);
    }

    private void UpdateNextHoleMessage(bool enableNext)
    {
        string key = enableNext ? "SINGLE_PLAY_RESULT_MESSAGE_NEXT_HOLE" : "SINGLE_PLAY_RESULT_MESSAGE_RETRY";
        npcMessageLabel.text = TextManager.GetString(key);
    }
    #endregion
}
