/*
 * Loads a player's profile through a chain of web API calls, then instantiates the profile HUD
 * with everything gathered. ShowPanel sets the open flag and starts the chain. Each step stores
 * its result in a static field and starts the next: character info, equipment, unlocked holes,
 * trial progress, battle rank logs, event logs, then guild info, after which CreateHUD builds the
 * HUD. ShowPanel ignores calls while open is set, and HidePanel destroys the HUD and resets open.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using Eagle;

public static class ProfileHUDManager
{
    static ProfileHUD profileHUD;
    static GameObject profileHUDObject;

    static CharacterInfo characterInfo;
    static CharacterEquipmentInfo characterEquipmentInfo;
    static GuildInfo guildInfo;
    static List<CharacterTrialStageLogInfo> playerTrialStageLogs;
    static List<CharacterHoleInfo> singleUnlockedHoles;
    static List<ReplayBattleRankLogInfo> battleRankLogs;
    static List<AllEventScoreLogInfo> eventLogs;
    /// <summary>
    /// Set by ShowPanel before any request, and cleared only by HidePanel or the public setter.
    /// While it is true, ShowPanel returns without doing anything.
    /// </summary>
    static bool open;
    static bool isMyself = false;
    static bool isFromBattle;

    public static bool Open { get { return open; } set { open = value; } }

    private static void GetCharacterInfo(int characterId)
    {
        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

        Task task = webAPI.Interface.GetCharacterInfoAsync(characterId)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    // Stored before the next step because GetGuildInfo reads its GuildId at the
                    // end of the chain.
                    characterInfo = t.Result.CharacterInfo;
                    GetCharacterEquipment(characterInfo.Id);
                }
                else
                {
                    // A failed request logs here, and this callback does not advance the chain.
                    Debug.LogWarning("GetCharacter:" + t.Error);
                }
            });
        // The callback given to StartTask reissues this same step with the same id, so a retry
        // resumes the chain here rather than at its start.
        webAPI.StartTask(task, () => { GetCharacterInfo(characterId); }, true);
    }

    private static void GetCharacterEquipment(int characterId)
    {
        // In the locker room, the user's selected character reuses the equipment already held by
        // the locker HUD instead of requesting it.
        if (SceneSelector.IsLockerRoom())
        {
            if (WebAPIManager.GetInstance().UserInfo.SelectedCharacterId == characterId)
            {
                // Unity adds a "(Clone)" suffix to instantiated objects, so this finds a locker
                // HUD created from its prefab.
                var root = GameObject.Find("NewLockerHUD(Clone)");

                if (root != null)
                {
                    if (root.GetComponent<NewLockerHUD>() != null)
                    {
                        characterEquipmentInfo = root.GetComponent<NewLockerHUD>().EquipmentInfo;
                        GetSinglePlayInfo(characterId);
                        // Returning here skips the web request. If the locker HUD or its component
                        // is absent, the code falls through to the request below.
                        return;
                    }
                }
            }
        }

        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

        Task task = webAPI.Interface.ListCharacterEquipmentAsync(characterId)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    characterEquipmentInfo = t.Result.CharacterEquipmentInfo;
                    GetSinglePlayInfo(characterId);
                }
                else
                {
                    Debug.LogWarning("GetCharacterEquipment:" + t.Error);
                }
            });
        webAPI.StartTask(task, () => { GetCharacterEquipment(characterId); }, true);
    }

    private static void GetSinglePlayInfo(int characterId)
    {
        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

        Task task = webAPI.Interface.CharacterUnlockedHoleListAsync(characterId)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    // Only a completed request advances to the trial step.
                    singleUnlockedHoles = t.Result.UnlockedHoles;
                    GetTrialInfo(characterId);
                }
            });
        webAPI.StartTask(task, () => { GetSinglePlayInfo(characterId); }, true);
    }

    private static void GetTrialInfo(int characterId)
    {
        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

        Task task = webAPI.Interface.GetCharacterTrialProgressAsync(characterId)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    playerTrialStageLogs = t.Result.Stages;
                    GetClassLogInfo(characterId);
                }
                else
                {
                    Debug.LogWarning("GetTrialInfo:" + t.Error);
                }
            });
        webAPI.StartTask(task, () => { GetTrialInfo(characterId); }, true);
    }

    private static void GetClassLogInfo(int characterId)
    {
        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

        Task task = webAPI.Interface.GetReplayBattleRankLogAsync(characterId)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    battleRankLogs = t.Result.Logs;
                    GetEventLogInfo(characterId);
                }
                else
                {
                    Debug.LogWarning("GetClassLogInfo:" + t.Error);
                }
            });
        webAPI.StartTask(task, () => { GetClassLogInfo(characterId); }, true);
    }

    private static void GetEventLogInfo(int characterId)
    {
        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

        Task task = webAPI.Interface.GetEventLogsAsync(characterId)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    eventLogs = t.Result.Logs;
                    // Guild info comes last because it is looked up from characterInfo, not from
                    // the character id.
                    GetGuildInfo();
                }
                else
                {
                    Debug.LogWarning("GetClassLogInfo:" + t.Error);
                }
            });
        webAPI.StartTask(task, () => { GetEventLogInfo(characterId); }, true);
    }
    
    private static void GetGuildInfo()
    {
        // Characters without a guild skip the request and get a HUD with a null guild.
        if (!characterInfo.GuildId.HasValue)
        {
            guildInfo = null;
            CreateHUD(isMyself);
            return;
        }

        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;

        Task task = webAPI.Interface.GetGuildInfoAsync(characterInfo.GuildId.Value)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    guildInfo = t.Result.GuildInfo;
                    CreateHUD(isMyself);
                }
                else
                {
                    Debug.LogWarning("GetGuildInfo:" + t.Error);
                }
            });
        webAPI.StartTask(task, () => { GetGuildInfo(); }, true);
    }

    private static void CreateHUD(bool isMyself)
    {
        // The prefab is loaded from Resources and a new instance is made on every call; CleanupHUD
        // destroys the instance held in profileHUDObject.
        var prefab = Resources.Load("UIs/ProfileHUD/ProfileHUD") as GameObject;
        profileHUDObject = GameObject.Instantiate(prefab) as GameObject;
        profileHUD = profileHUDObject.GetComponent<ProfileHUD>();
        // Without a ProfileHUD component, the object still exists but receives no data.
        if (profileHUD != null)
        {
            profileHUD.SetIsMyProfile(isMyself);
            profileHUD.SetIsFromBattleResult(isFromBattle);
            profileHUD.SetInfo(characterInfo, characterEquipmentInfo, guildInfo, singleUnlockedHoles, playerTrialStageLogs, battleRankLogs, eventLogs);
            profileHUD.AdjustPosition();
        }
    }

    public static void CleanupHUD()
    {
        if (profileHUDObject != null)
        {
            GameObject.Destroy(profileHUDObject);
        }
        // Set to null even when it already was, so IsPanelVisible reads false afterwards.
        profileHUDObject = null;
    }

    /// <summary>
    /// 他プレイヤーのプロフィールを登録して、HUD立ち上げ
    /// </summary>
    public static void ShowPanel(int characterId, bool isFromBattleResult = false)
    {
        // Repeated calls are ignored while a load is running or a panel is open.
        if (open) return;
        open = true;
        // Comparing against the logged-in character's id decides whether the HUD shows its
        // own-profile mode.
        isMyself = (characterId == WebAPIManager.GetInstance().CharacterInfo.Id);
        isFromBattle = isFromBattleResult;
        GetCharacterInfo(characterId);
    }
    
    /// <summary>
    /// 自ユーザのプロフィールを登録して、HUD立ち上げ
    /// </summary>
    public static void ShowPanel()
    {
        ShowPanel(WebAPIManager.GetInstance().CharacterInfo.Id);
    }

    /// <summary>
    /// プロフィール画面が表示されているかどうか
    /// </summary>
    public static bool IsPanelVisible
    {
        // Follows the HUD object rather than the open flag, so it reads false while the data is
        // still loading.
        get { return profileHUDObject != null; }
    }

    public static void HidePanel()
    {
        // The HUD is destroyed before the data is cleared; resetting open last lets ShowPanel run
        // again.
        CleanupHUD();
        battleRankLogs = null;
        playerTrialStageLogs = null;
        singleUnlockedHoles = null;
        guildInfo = null;
        characterEquipmentInfo = null;
        characterInfo = null;
        open = false;
    }

}
