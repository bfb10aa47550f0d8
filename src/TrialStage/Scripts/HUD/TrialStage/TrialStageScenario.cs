/*
 * Static entry points for trial-stage story scenarios. The main-menu event is gated by character
 * level, each Play call goes to a new TrialStageScenarioPlayer, and the warmup-seen check runs
 * against the save slot for an event code.
 */
using System;
using UnityEngine;

public static class TrialStageScenario
{
    public static readonly string SharedObjectStageNumberKey = "TrialStageScenarioFlag_StageNumber";
    public static readonly string SharedObjectStateKey = "TrialStageScenarioFlag_State";
    public static readonly string Clear = "Clear";

    /// <summary>
    /// A character at level 4 gets onFinished at once, and from level 5 the main-menu scenario
    /// check runs.
    /// </summary>
    private static readonly int trialStageTutorialLevel = 5;

    public enum Scene
    {
        Opening,
        Warmup,
        Claer,
        Failed,
    }

    public static void MainMenuEvent(Action onFinished)
    {
        if (WebAPIManager.GetInstance().CharacterInfo.Level < trialStageTutorialLevel)
        {
            if (onFinished != null)
            {
                onFinished();
            }
        }
        else
        {
            TrialStageScenarioPlayer.MainMenuEvent(onFinished);
        }
    }

    public static void Play(Scene scene, int stageNumber, int eventCode, Action onFinished)
    {
        Play(scene, null, stageNumber, eventCode, onFinished);
    }

    /// <summary>
    /// state is used only to choose the default failed scenario when the stage has none of its own.
    /// </summary>
    public static void Play(Scene scene, string state, int stageNumber, int eventCode, Action onFinished)
    {
        new TrialStageScenarioPlayer().Play(scene, state, stageNumber, eventCode, onFinished);
    }

    public static bool CheckWarmupFinished(int stageNumber, int eventCode)
    {
        // An eventCode of 0 or less reads the regular, non-event save slot.
        var save = new TrialStageScenarioPlayer.SaveData(eventCode);
        return TrialStageScenarioPlayer.CheckWarmupFinished(save, stageNumber);
    }
}
