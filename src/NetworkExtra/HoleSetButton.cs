/*
 * Acts as one hole-set button. SetHoleInfo stores the set's data and fills the labels. A click
 * checks stamina against the set's cost and either offers stamina recovery or switches on the
 * HUD's touch-screen overlay and requests a replay battle. If the reply carries a parent battle
 * id, the hole info is shared and the matching scene loads. Otherwise a confirm dialog offers
 * cancel, rematch or solo play. Solo play starts the set's first hole, spends stamina locally and
 * loads the course scene.
 */
using Solleren.Eagle.Network;
using Eagle.UI;

public class HoleSetButton : UIBehaviour
{
    [UnityEngine.SerializeField]
    private UILabel info;
    [UnityEngine.SerializeField]
    private UILabel staminaLabel;
    [UnityEngine.SerializeField]
    private UILabel holeSetLabel;
    [UnityEngine.SerializeField]
    private UILabel holeSetNumberLabel;
    private HOLE_SET_DATA holeSetData;
    private UICamera parentCamera;
    /// <summary>
    /// A single instance is reused across requests, and each path overwrites the fields it needs
    /// before registering or passing it on.
    /// </summary>
    private CharacterHoleInfo holeInfo;
    private bool isEnabled = true;

    private void Awake()
    {
        this.holeInfo = new CharacterHoleInfo();
        // The HUD is found by its instantiated clone name, so the button must be created while
        // that HUD exists.
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("ReplayHoleSetSelectHUD(Clone)");
        this.parentCamera = gameObject.transform.FindChild("2D UI Objects/2D UI Camera").GetComponentInChildren<UICamera>();
    }

    private void OnClick()
    {
        if (!this.isEnabled)
            return;
        // A stamina value equal to the cost is enough to play; only a shortfall opens the recovery
        // dialog.
        if (WebAPIManager.GetInstance().CharacterInfo.ExpectedStamina < this.holeSetData.stamina_cost)
        {
            RecoverStaminaDialog.Open(this.holeSetData.stamina_cost, (System.Action) null);
        }
        else
        {
            // The overlay goes on while the request is in flight and is switched off again before
            // a scene load or on cancel.
            this.SendMessageUpwards("SetActiveTouchScreen", true);
            this.CreateReplayBattle();
        }
    }

    public void SetHoleInfo(int no, HOLE_SET_DATA data)
    {
        this.holeSetData = data;
        this.info.text = data.set_name;
        this.staminaLabel.text = string.Format("{0}", data.stamina_cost);
        this.holeSetLabel.text = string.Join("\n", data.GetHoleLabelList().ToArray());
        this.holeSetNumberLabel.text = no.ToString();
    }

    private void CreateReplayBattle()
    {
        WebAPIManager instance = WebAPIManager.GetInstance();
        WebAPI webAPI = instance.WebAPI;
        Solleren.IteratorTasks.Task task = webAPI.Interface.CreateReplayBattleAsync(instance.UserInfo.SelectedCharacterId, this.holeSetData.code).OnComplete(t =>
        {
            // Only a completed task is handled here. StartTask is given this same method as its
            // second argument, so anything it re-invokes restarts the whole request.
            if (!t.IsCompleted)
                return;
            HoleResultInfo.Clear();
            // Without a parent battle id the player chooses in the dialog, which receives the
            // set's first master hole code.
            if (t.Result.ParentBattleId.HasValue)
            {
                this.holeInfo.ReplayBattleId = t.Result.ReplayBattleId;
                this.holeInfo.ParentBattleId = t.Result.ParentBattleId.Value;
                this.holeInfo.HoleSetCode = this.holeSetData.code;
                // Registering shares holeInfo with the scene that loads next.
                Eagle.SharedObjectManager.Register(this.holeInfo);
                this.SendMessageUpwards("SetActiveTouchScreen", false);
                Eagle.SceneSelector.LoadReplayBattleMatching(1);
            }
            else
                this.ShowConfirmDialog(t.Result.ReplayBattleId, this.holeSetData.master_hole_code[0]);
        });
        webAPI.StartTask(task, this.CreateReplayBattle, true);
    }

    private void ShowConfirmDialog(int battleId, int masterHoleCode)
    {
        // Each call instantiates a new dialog under the 2D camera, so its handlers are subscribed
        // fresh every time.
        UnityEngine.Transform transform = this.LoadChildUI(this.parentCamera.transform, "UIs/ReplayHoleSetSelectHUD/2DParts/Confirm Dialog Anchor").transform;
        HoleSetSelectConfirmDialog component = transform.FindChild("Play Data Entry Panel").GetComponent<HoleSetSelectConfirmDialog>();
        component.onCancel += () => this.SendMessageUpwards("SetActiveTouchScreen", false);
        component.onRematching += () => this.CreateReplayBattle();
        component.onOneself += () => this.StartSingleBattle(battleId, masterHoleCode);
    }

    private void StartSingleBattle(int battleId, int masterHoleCode)
    {
        WebAPIManager webAPIManager = WebAPIManager.GetInstance();
        WebAPI webAPI = webAPIManager.WebAPI;
        Solleren.IteratorTasks.Task task = webAPI.Interface.StartReplayBattleHoleAsync(webAPIManager.UserInfo.SelectedCharacterId, battleId, masterHoleCode).OnComplete(t =>
        {
            if (!t.IsCompleted)
                return;
            // Stamina is deducted locally only after the hole start succeeds.
            webAPIManager.CharacterInfo.UseStamina(this.holeSetData.stamina_cost);
            HolePlayRecordInfo playRecordInfo = t.Result.HolePlayRecordInfo;
            this.holeInfo.ReplayBattleId = battleId;
            // Solo play sets the parent id to 0, where the matching path stores the server's
            // value.
            this.holeInfo.ParentBattleId = 0;
            this.holeInfo.HoleSetCode = this.holeSetData.code;
            this.holeInfo.MasterHoleCode = masterHoleCode;
            this.holeInfo.PlayRecordInfo = playRecordInfo;
            this.holeInfo.GreenType = playRecordInfo.CupPosition;
            // The wind direction and wind force from the play record are cast to float for
            // holeInfo.
            this.holeInfo.WindAngle = (float) playRecordInfo.WindDirection;
            this.holeInfo.WindVelocity = (float) playRecordInfo.WindForce;
            this.SendMessageUpwards("SetActiveTouchScreen", false);
            Eagle.SceneSelector.LoadReplayBattleGolfCourse(this.holeInfo);
        });
        webAPI.StartTask(task, () => this.StartSingleBattle(battleId, masterHoleCode), true);
    }
}
