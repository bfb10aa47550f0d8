/*
 * Singleton that runs tutorial steps as PlayMaker FSM prefabs. The server progress value in
 * UserInfo.TutorialStep decides which steps are already done. SetUp loads a step's FSM only if
 * that progress has not reached it, and SendEvent forwards events to the loaded FSM. SetUpTutorial
 * maps progress values and the current scene to a step, fetching user flags first for event
 * tutorials. The WebAPI calls hand StartTask a callback that repeats the same call, except the
 * flag fetch. The class also routes the user back to a scene and manages a cover whose Android
 * back key opens the quit dialog.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using System;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// The step is cast to int and compared with the server progress, so TutorialStepID values
    /// share the numeric scale of UserInfo.TutorialStep.
    /// </summary>
    public TutorialStepID TutorialStep { get; private set; }

    public PlayMakerFSM Fsm { get; private set; }

    private static TutorialManager instance = null;
    /// <summary>
    /// Creates a new GameObject and component on first access. A TutorialManager added to a scene
    /// in any other way is never stored in instance.
    /// </summary>
    public static TutorialManager Instance
    {
        get {
            if (instance == null) {
                var go = new GameObject("TutorialManager");
                instance = go.AddComponent<TutorialManager>();
            }
            return instance;
        }
    }

    private string basePath = "Tutorial/PlayMakerControlers/";

    private GameObject cover;

    private void Awake()
    {
        // AddComponent runs Awake at once, so the step is already None when Instance returns the
        // new manager.
        TutorialStep = TutorialStepID.None;
    }

    public void SetUp(TutorialStepID step)
    {
        TutorialStep = step;
        // The step must be set first, because both the achieved check and the prefab path read
        // TutorialStep.
        LoadPlayMakerFSM();
    }

    private void LoadPlayMakerFSM()
    {
        // For a step already reached, nothing is loaded and Fsm keeps whatever it held before.
        if (IsTutorialAchieved())
        {
            return;
        }
        string path = GetPlayMakerPrefabPath(TutorialStep);
        // Each SetUp that passes the check creates a new FSM object. Earlier ones are not
        // destroyed here.
        GameObject fsmObject = Instantiate(Resources.Load(path)) as GameObject;
        Fsm = fsmObject.GetComponent<PlayMakerFSM>();
    }

    private string GetPlayMakerPrefabPath(TutorialStepID step)
    {
        // None only logs an error. The switch then leaves the name empty, as it does for any
        // unlisted step, so the path is just basePath.
        if (step == TutorialStepID.None)
        {
            Debug.LogError("[TutorialManager] Tutorial step is not set");
        }

        string prefabName = string.Empty;

        switch (step)
        {
            case TutorialStepID.CharacterCreate:
                prefabName = "CharacterSelectPlayMakerController";
                break;
            case TutorialStepID.AreaSelect:
                prefabName = "CourseSelectPlayMakerController";
                break;
            case TutorialStepID.HoleSelect:
                prefabName = "HoleSelectPlayMakerController";
                break;
            case TutorialStepID.SingleGolfPlay:
                prefabName = "SingleGolfCoursePlayMakerController";
                break;
            case TutorialStepID.Locker:
                prefabName = "LockerPlayMakerController";
                break;
            case TutorialStepID.Composition:
                prefabName = "CompositionPlayMakerController";
                break;
            case TutorialStepID.Review:
                prefabName = "ReviewPlayMakerController";
                break;
            case TutorialStepID.FreeGacha:
                prefabName = "FreeGachaPlayMakerController";
                break;
            case TutorialStepID.RareGacha:
                prefabName = "RareGachaPlayMakerController";
                break;
            case TutorialStepID.GolfPlayTips:
                prefabName = "GolfPlayTipsPlayMakerController";
                break;
            case TutorialStepID.GuideToTheHole2:
                prefabName = "GuideToThe1-2PlayMakerController";
                break;
            case TutorialStepID.GuideToTheHole3:
                prefabName = "GuideToThe1-3PlayMakerController";
                break;
        }
        return basePath + prefabName;
    }

    public void SendEvent(string eventName, bool force = false)
    {
        // Passing force sends the event even after the current step counts as achieved.
        if (IsTutorialAchieved() && !force)
        {
            return;
        }
        Fsm.SendEvent(eventName);
    }

    public bool IsTutorialAchieved()
    {
        // If progress is 500, any step whose value is 500 or less counts as achieved.
        return WebAPIManager.GetInstance().UserInfo.TutorialStep >= (int)TutorialStep;
    }

    public bool IsTutorialAchieved(TutorialStepID tutorialStep)
    {
        return WebAPIManager.GetInstance().UserInfo.TutorialStep >= (int)tutorialStep;
    }

    public void SetUpTutorial(Action callBack = null)
    {
        // 初めてのユーザー
        if (WebAPIManager.GetInstance().UserInfo.TutorialStep < 400)
        {
            WebAPIManager.GetInstance().UserInfo.TutorialStep = 100;

            if (Eagle.SceneSelector.IsCourseSelect())
            {
                TutorialManager.Instance.SetUp(TutorialStepID.AreaSelect);
            }
            else if (Eagle.SceneSelector.IsHoleSelect())
            {
                TutorialManager.Instance.SetUp(TutorialStepID.HoleSelect);
            }
            else if (Eagle.SceneSelector.IsGolfCourse())
            {
                TutorialManager.Instance.SetUp(TutorialStepID.SingleGolfPlay);
            }
            else
            {
                Debug.LogError("unknown tutorial state");
            }

            if (callBack != null)
            {
                callBack();
            }
        }

        // ロッカー
        else if (WebAPIManager.GetInstance().UserInfo.TutorialStep == 500)
        {
            // Only exact progress values pick these steps: 500, 600, 700 and 725. Values such as
            // 400, 650 or 800 fall through to the event branch.
            TutorialManager.Instance.SetUp(TutorialStepID.Composition);
            if (callBack != null)
            {
                callBack();
            }
        }
        else if (WebAPIManager.GetInstance().UserInfo.TutorialStep == 600)
        {
            TutorialManager.Instance.SetUp(TutorialStepID.Review);
            if (callBack != null)
            {
                callBack();
            }
        }

        // hole2,hole3
        else if (WebAPIManager.GetInstance().UserInfo.TutorialStep == 700)
        {
            TutorialManager.Instance.SetUp(TutorialStepID.GuideToTheHole2);
            if (callBack != null)
            {
                callBack();
            }
        }
        else if (WebAPIManager.GetInstance().UserInfo.TutorialStep == 725)
        {
            TutorialManager.Instance.SetUp(TutorialStepID.GuideToTheHole3);
            if (callBack != null)
            {
                callBack();
            }
        }

        // イベント
        else
        {
            if (Eagle.SceneSelector.IsMainMenu())
            {
                // The main menu always fetches flags again. Other scenes reuse the cached
                // "UserFlags" list and fetch only if it is missing. Either way the callback runs
                // only after flags are in place.
                GetUserFlags(() => {
                    SetUpEventTutorial();
                    if (callBack != null)
                    {
                        callBack();
                    }
                });
            }
            else
            {
                var flags = Eagle.SharedObjectManager.Get("UserFlags") as System.Collections.Generic.List<UserFlagInfo>;
                if (flags != null)
                {
                    SetUpEventTutorial();
                    if (callBack != null)
                    {
                        callBack();
                    }
                }
                else
                {
                    GetUserFlags(() => {
                        SetUpEventTutorial();
                        if (callBack != null)
                        {
                            callBack();
                        }
                    });
                }
            }
        }
    }

    private void SetUpEventTutorial()
    {
        var userFlags = Eagle.SharedObjectManager.Get("UserFlags") as System.Collections.Generic.List<UserFlagInfo>;
        
        if (Eagle.SceneSelector.IsGolfCourse() && Eagle.GameMode.IsSinglePlay)
        {
            var skillFlag = userFlags.Find(f => f.Key == "TUTORIAL_SKILL");
            var powerFlag = userFlags.Find(f => f.Key == "TUTORIAL_POWER_UP");

            // The golf tips step loads when either the skill flag or the power-up flag is missing.
            if (skillFlag == null || powerFlag == null)
            {
                TutorialManager.Instance.SetUp(TutorialStepID.GolfPlayTips);
            }
        }

        if (Eagle.SceneSelector.IsMainMenu()
            || Eagle.SceneSelector.IsGacha()
            || Eagle.SceneSelector.IsGachaResult())
        {
            // The free gacha check runs first, so the rare gacha step is considered only when the
            // free check returns false.
            if (CheckNormalGachaTutorial())
            {
                TutorialManager.Instance.SetUp(TutorialStepID.FreeGacha);
            }
            else if (CheckRareGachaTutorial())
            {
                TutorialManager.Instance.SetUp(TutorialStepID.RareGacha);
            }
        }
    }

    private bool CheckNormalGachaTutorial()
    {
        var userFlags = Eagle.SharedObjectManager.Get("UserFlags") as System.Collections.Generic.List<UserFlagInfo>;
        var gachaFlag = userFlags.Find(f => f.Key == "TUTORIAL_NORMAL_GACHA");
        var sharedFlag = Eagle.SharedObjectManager.Get("TUTORIAL_NORMAL_GACHA");

        // With no flag, this returns true only on the main menu with at least 100 gacha points.
        // With a flag but no shared marker, it needs the value "ON" and the main menu or gacha
        // scene. With a marker, only the gacha result scene counts, whatever the flag's value.
        if (gachaFlag == null)
        {
            if (WebAPIManager.GetInstance().UserInfo.GachaPoints >= 100 && Eagle.SceneSelector.IsMainMenu())
            {
                return true;
            }
        }
        else if (sharedFlag == null)
        {
            if (gachaFlag.Value == "ON")
            {
                return Eagle.SceneSelector.IsMainMenu() || Eagle.SceneSelector.IsGacha();
            }
        }
        else
        {
            return Eagle.SceneSelector.IsGachaResult();
        }
        return false;
    }

    private bool CheckRareGachaTutorial()
    {
        var userFlags = Eagle.SharedObjectManager.Get("UserFlags") as System.Collections.Generic.List<UserFlagInfo>;
        var gachaFlag = userFlags.Find(f => f.Key == "TUTORIAL_RARE_GACHA");
        var sharedFlag = Eagle.SharedObjectManager.Get("TUTORIAL_RARE_GACHA");

        if (gachaFlag != null)
        {
            if (sharedFlag == null)
            {
                // && binds tighter than ||. So "ON" qualifies only on the main menu, while
                // "ACTION" qualifies on the main menu or the gacha scene.
                if (gachaFlag.Value == "ON" && Eagle.SceneSelector.IsMainMenu()
                    || gachaFlag.Value == "ACTION" && Eagle.SceneSelector.IsMainMenu()
                    || gachaFlag.Value == "ACTION" && Eagle.SceneSelector.IsGacha())
                {
                    return true;
                }
            }
            else
            {
                return Eagle.SceneSelector.IsGachaResult();
            }
        }
        return false;
    }

    public void SaveTutorialStep(TutorialStepID step, Action next = null)
    {
        var api = WebAPIManager.GetInstance().WebAPI;

        var task = api.Interface.SaveTutorialProgressAsync(
            (int)step
        ).OnComplete(t => {
            // next runs only if the task completed. The callback passed to StartTask repeats this
            // save with the same step and continuation.
            if (t.IsCompleted && next != null)
            {
                next();
            }
        });

        api.StartTask(task, () => { SaveTutorialStep(step, next); }, true);
    }

    private void GetUserFlags(Action next)
    {
        var api = WebAPIManager.GetInstance().WebAPI;

        var task = api.Interface.GetUserFlagsAsync()
            .OnComplete(t => {
                if (t.IsCompleted)
                {
                    // Replaces the cached flag list that SetUpEventTutorial and both gacha checks
                    // read.
                    Eagle.SharedObjectManager.Register("UserFlags", t.Result.UserFlags);
                    next();
                }
            });

        // Unlike the save and set calls, no repeat callback is passed here.
        api.StartTask(task, null, true);
    }

    public void SetUserFlags(string key, string value)
    {
        var api = WebAPIManager.GetInstance().WebAPI;

        var task = api.Interface.SetUserFlagAsync(key, value)
            .OnComplete(t => {
                if (t.IsCompleted)
                {
                    // The server's full flag list replaces the cache. Callers get no completion
                    // notice.
                    Eagle.SharedObjectManager.Register("UserFlags", t.Result.UserFlags);
                }
            });

        api.StartTask(task, () => { SetUserFlags(key, value); }, true);
    }

    public void ReturnTutorialStep()
    {
        // コース選択
        if (WebAPIManager.GetInstance().UserInfo.TutorialStep < 400)
        {
            CheckUnlockedHoles();
        }
        // ロッカー
        else if (WebAPIManager.GetInstance().UserInfo.TutorialStep < 500)
        {
            Eagle.SceneSelector.LoadLockerRoom();

        }
        //Compositionチュートリアル
        else if (WebAPIManager.GetInstance().UserInfo.TutorialStep < 600)
        {
            Eagle.SceneSelector.LoadMainMenu();
        }
        //Reviewチュートリアル終了
        else
        {
            Eagle.SceneSelector.LoadMainMenu();
        }
    }
    private void CheckUnlockedHoles()
    {
        var manager = WebAPIManager.GetInstance();

        // If the user is not logged in, this returns without loading any scene.
        if (!manager.IsLoggedIn())
        {
            Debug.Log("[MAIN] User is not logged in, all holes will be unlocked");
            return;
        }

        var api = manager.WebAPI;

        var characterId = manager.UserInfo.SelectedCharacterId;

        var task = api.Interface.UnlockedHoleListAsync(characterId)
            .OnComplete(t => {
                if (t.IsCompleted)
                {
                    // The unlock list is registered before course select loads, so that scene can
                    // read it from the shared objects.
                    Eagle.SharedObjectManager.Register(Hole.sharedKeyUnlockHoleList, t.Result.UnlockedHoles);
                    Eagle.SceneSelector.LoadCourseSelect();
                }
            });
        
        // Passes this method as the callback, so a repeat fetches the list again for the same
        // selected character.
        api.StartTask(task, CheckUnlockedHoles, true);
    }

    /// <summary>
    /// チュートリアル中のカバー
    /// </summary>
    /// <param name="parent"></param>
    public void AttachCover(Transform parent)
    {
        // A cover is attached only while the current step is not yet achieved.
        if (IsTutorialAchieved())
        {
            return;
        }

        GameObject go = Instantiate(Resources.Load("UIs/Shareds/Tutorial Cover")) as GameObject; 
        // The prefab's local position is saved before reparenting. Setting transform.parent keeps
        // the world position, which would otherwise change localPosition.
        Vector3 coverPosition = go.transform.localPosition;
        go.transform.parent = parent;
        go.transform.localPosition = coverPosition;
        cover = go;

        var component = cover.AddComponent<AndroidBackEvent>();
        // The back key on the cover reaches this manager through the method name string, so
        // renaming OnAndroidBackButton breaks that link.
        component.target = gameObject;
        component.methodName = "OnAndroidBackButton";
    }

    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        //除外アクション
        listener.EventReceived = true;
        //アプリケーション終了確認ダイアログ
        AndroidBackListener.ApplicationQuitDialog();
    }

    public void SetActiveCover(bool active)
    {
        // Does nothing before AttachCover has run. After repeated AttachCover calls, only the
        // latest cover is affected.
        if (cover == null)
        {
            return;
        }
        cover.SetActive(active);
    }
}
