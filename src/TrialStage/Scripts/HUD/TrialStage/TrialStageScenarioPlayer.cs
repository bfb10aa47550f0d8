/*
 * Plays story scenarios around trial stages and records progress in PlayerPrefs as a "stage,flag"
 * string. Each slot keeps one pair, with event slots keyed by character id and event code and the
 * regular slot kept under a character key. The main menu plays the home opening once for the
 * regular slot, then once for the current event's slot. Play checks whether the scene should run,
 * writes the new flag before starting the scenario, and always ends in onFinished.
 */
using System;
using UnityEngine;

using Solleren.Eagle.Network;

public class TrialStageScenarioPlayer
{
    public class SaveData
    {
        public enum Flag
        {
            None,
            HomeOpeningFinished,
            OpeningFinished,
            WarmupFinished,
        }

        /// <summary>
        /// Format is "stage,flag", where the flag is stored as its enum integer. "3,3" means stage
        /// 3, WarmupFinished.
        /// </summary>
        private string rawSaveData;

        public SaveData(int eventCode)
        {
            this.TrialEventCode = eventCode;
            if (this.IsTrialEvent)
            {
                rawSaveData = PlayerPrefs.GetString(PlayerPrefsKey(this.TrialEventCode));
            }
            else
            {
                rawSaveData = PlayerPrefsManager.GetString<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.TrialStageScenarioFlag);
            }
        }

        public int TrialEventCode { get; private set; }
        public bool IsTrialEvent {
            get {
                // A code of 0 or less selects the regular slot.
                return this.TrialEventCode > 0;
            }
        }

        private static string PlayerPrefsKey(int trialEventCode)
        {
            // Character 42 and event 7 give "Character42_TrialEventScenarioFlag#7".
            return "Character" + WebAPIManager.GetInstance().CharacterInfo.Id + "_"
                + string.Format("TrialEventScenarioFlag#{0}", trialEventCode);
        }

        public void Save(int stageNumber, Flag state)
        {
            // Each slot keeps only one pair, so saving overwrites the last stage's flag. Save(4,
            // OpeningFinished) stores "4,2".
            this.rawSaveData = string.Format("{0},{1}", stageNumber, (int)state);
            if (this.IsTrialEvent)
            {
                PlayerPrefs.SetString(string.Format(PlayerPrefsKey(this.TrialEventCode)), this.rawSaveData);
            }
            else
            {
                PlayerPrefsManager.SetString<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.TrialStageScenarioFlag, this.rawSaveData);
            }
        }

        public int StageNumber
        {
            get
            {
                return this.GetIndex(0);
            }
        }

        public Flag State
        {
            get
            {
                return (Flag)this.GetIndex(1);
            }
        }

        private int GetIndex(int index)
        {
            // An empty or malformed value, meaning anything other than exactly two parts, reads as
            // 0: stage 0 and flag None. Non-numeric parts make int.Parse throw. For "5,3", index 0
            // gives 5.
            if (string.IsNullOrEmpty(this.rawSaveData) || this.rawSaveData.Split(',').Length != 2)
            {
                return 0;
            }
            return int.Parse(this.rawSaveData.Split(',')[index]);
        }
    }

    private TrialStageScenario.Scene scene;
    private SaveData save;
    private string state;
    private TRIAL_STAGE_SCENARIO_DATA stageScenario;
    private Action onFinished;

    public static void MainMenuEvent(Action onFinished)
    {
        // The regular slot is checked first. Only when it is no longer None is the current event's
        // slot checked. onFinished is invoked directly on the skip paths, so it must be non-null
        // there.
        var eventCode = 0;
        var save = new SaveData(eventCode);
        if (save.State == SaveData.Flag.None)
        {
            PlayMainMenuScenario(save, eventCode, onFinished);
        }
        else if (TrialEventTable.CurrentEvent != null)
        {
            eventCode = TrialEventTable.CurrentEvent.code;
            save = new SaveData(eventCode);
            if (save.State == SaveData.Flag.None)
            {
                PlayMainMenuScenario(save, eventCode, onFinished);
            }
            else
            {
                onFinished();
            }
        }
        else
        {
            onFinished();
        }
    }

    private static void PlayMainMenuScenario(SaveData save, int eventCode, Action onFinished)
    {
        var stageNumber = 0;
        // The flag is written before the scenario starts, so the home opening is not offered again
        // afterwards. Stage number 0 is the row that holds the main-menu opening.
        save.Save(stageNumber, SaveData.Flag.HomeOpeningFinished);
        var stageScenario = TrialStageScenarioTable.GetStageData(stageNumber, eventCode);
        var scenario = stageScenario == null ? null : stageScenario.openingScenario;
        PlayScenario(scenario, onFinished);
    }

    public void Play(TrialStageScenario.Scene scene, string state, int stageNumber, int eventCode, Action onFinished)
    {
        this.scene = scene;
        this.onFinished = onFinished;
        this.state = state;

        this.save = new SaveData(eventCode);
        // An empty record leaves every scenario name null, so PlayScenario just calls onFinished.
        this.stageScenario = TrialStageScenarioTable.GetStageData(stageNumber, eventCode) ?? new TRIAL_STAGE_SCENARIO_DATA();

        if (!this.Check(stageNumber))
        {
            onFinished();
            return;
        }

        this.PlayScenario(stageNumber);
    }

    private bool Check(int stageNumber)
    {
        switch (this.scene)
        {
            case TrialStageScenario.Scene.Opening:
                // Opening plays only for a stage above the saved one. With saved stage 3, stage 3
                // is skipped and stage 4 plays. A warmup save for stage 3 also blocks stage 3's
                // opening.
                if (this.save.StageNumber < stageNumber)
                {
                    return true;
                }
                break;
            case TrialStageScenario.Scene.Warmup:
            case TrialStageScenario.Scene.Claer:
            case TrialStageScenario.Scene.Failed:
                return true;
            default:
                Debug.LogWarning(string.Format("Unknown Scene {0}", this.scene));
                break;
        }
        return false;
    }

    private static void PlayScenario(string scenarioName, Action onFinished)
    {
        // A null or empty name completes at once through the callback, without starting a
        // scenario.
        if (string.IsNullOrEmpty(scenarioName))
        {
            if (onFinished != null)
            {
                onFinished();
            }
            return;
        }
        Scenario.Play(scenarioName, onFinished);
    }

    private void PlayScenario(int stageNumber)
    {
        switch (this.scene)
        {
            case TrialStageScenario.Scene.Opening:
                save.Save(stageNumber, SaveData.Flag.OpeningFinished);
                PlayScenario(this.stageScenario.openingScenario, this.onFinished);
                break;
            case TrialStageScenario.Scene.Warmup:
                // A saved "5,3" sends stage 5's warmup to the retry scenario. Stage 6 plays the
                // warmup and saves "6,3".
                if (CheckWarmupFinished(this.save, stageNumber))
                {
                    PlayScenario(this.stageScenario.retryScenario, this.onFinished);
                }
                else
                {
                    save.Save(stageNumber, SaveData.Flag.WarmupFinished);
                    PlayScenario(this.stageScenario.warmupScenario, this.onFinished);
                }
                break;
            // Clear writes no save data.
            case TrialStageScenario.Scene.Claer:
                PlayScenario(this.stageScenario.clearScenario, this.onFinished);
                break;
            case TrialStageScenario.Scene.Failed:
                PlayFailedScenario();
                break;
            default:
                Debug.LogWarning(string.Format("Unknown Scene {0}", this.scene));
                break;
        }
    }

    private void PlayFailedScenario()
    {
        // The stage's own failed scenario is preferred. Without one, the default is chosen by the
        // state string and event code.
        if (!string.IsNullOrEmpty(this.stageScenario.failedScenario))
        {
            PlayScenario(this.stageScenario.failedScenario, this.onFinished);
        }
        else
        {
            PlayScenario(TrialStageScenarioTable.GetDefaultFailedScenario(this.state, this.save.TrialEventCode), this.onFinished);
        }

    }

    public static bool CheckWarmupFinished(SaveData save, int stageNumber)
    {
        // Both parts must match. Saving OpeningFinished for a later stage clears the
        // WarmupFinished flag for this one.
        return save.StageNumber == stageNumber && save.State == SaveData.Flag.WarmupFinished;
    }
}
