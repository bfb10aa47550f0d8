/*
 * A button that moves to the screen picked in the inspector; its static Jump is also used by
 * JumpSceneAndroidBack. option carries extra data: for Gacha and TradeShop it holds two
 * '|'-separated IDs, one per gender, picked by the character's Gender. For WebView it is passed to
 * NoticeWebPanel.Open. GetSceneName turns "Name@option" strings into a scene and its option.
 */
using UnityEngine;
using System;
using Eagle;

public class JumpScene : MonoBehaviour
{
    /// <summary>
    /// GetSceneName parses these names without regard to case, so renaming a member changes which
    /// strings are accepted. Unity serializes enum fields as their integer value, so inserting a
    /// member shifts every saved value after it.
    /// </summary>
    public enum SceneName
    {
        Event,
        Ranking,
        MainMenu,
        Title,
        LockerRoom,
        Gacha,
        CourseSelect,
        Composition,
        Guild,
        ReplayHoleSetSelect,
        PresentBox,
        Closet,
        ItemShop,
        ItemShop_Inventory,
        ItemShop_ItemShop,
        ItemShop_CPShop,
        CodeInput,
        EventRanking,
        Config,
        WebView,
        TradeShop,
        AvatarCustomize,
        Trial,
        DriconEvent,
        RetryGolfCourse,
        TeamEvent,
        TrialEvent,
        Nightmare,
        GuildWithOtherTeam,
    }

    [SerializeField] private SceneName sceneName;
    [SerializeField] private string option;

    private void OnClick()
    {
        // When already in the trade shop, no scene is loaded; the gender-specific ID is sent
        // upward as RequestJumpLineup instead.
        if (this.sceneName == SceneName.TradeShop
            && SceneSelector.IsTradeShop())
        {
            var gotoScene = this.option.Split('|');
            // int.Parse throws FormatException on any non-numeric piece, and this branch does not
            // check the piece count.
            var targetScene = Array.ConvertAll(gotoScene, s => int.Parse(s));
            // Gender is 1-based: option "12|34" with Gender 2 picks index 1, giving 34.
            var targetGender = targetScene[WebAPIManager.GetInstance().CharacterInfo.Gender - 1];
            this.SendMessageUpwards("RequestJumpLineup", targetGender);
        }
        else
        {
            Jump(this.sceneName, this.option);
        }
    }

    public static void Jump(SceneName sceneName, string option)
    {
        switch (sceneName)
        {
            case SceneName.Event:       SceneSelector.LoadEvent();       break;
            case SceneName.Ranking:     SceneSelector.LoadRanking();     break;
            case SceneName.MainMenu:    SceneSelector.LoadMainMenu();    break;
            case SceneName.Title:       SceneSelector.LoadTitle();       break;
            case SceneName.TeamEvent:   SceneSelector.LoadTeamEvent();   break;
            case SceneName.LockerRoom:  SceneSelector.LoadLockerRoom();  break;
            case SceneName.Gacha:
                var gotoScene = option.Split('|');
                // Exactly two pieces are needed; anything else, such as an empty option that
                // splits into one piece, loads gacha 0.
                if (gotoScene.Length == 2)
                {
                    var targetScene = Array.ConvertAll(gotoScene, s => int.Parse(s));
                    var targetGender = targetScene[WebAPIManager.GetInstance().CharacterInfo.Gender - 1];
                    SceneSelector.LoadGacha(targetGender);
                }
                else
                {
                    SceneSelector.LoadGacha(0);
                }
                break;
            case SceneName.CourseSelect: SceneSelector.LoadCourseSelect(); break;
            case SceneName.Composition:
                SceneSelector.LoadComposition();
                break;
            case SceneName.Guild:
                SceneSelector.LoadGuild();
                break;
            case SceneName.GuildWithOtherTeam:
                SceneSelector.LoadGuildWithOtherTeam();
                break;
            case SceneName.ReplayHoleSetSelect: SceneSelector.LoadReplayHoleSetSelect(); break;
            case SceneName.PresentBox:          SceneSelector.LoadPresentBox();          break;
            case SceneName.Closet:              SceneSelector.LoadCloset();              break;
            case SceneName.ItemShop:            SceneSelector.LoadItemShop(ShopHUD.Mode.Inventory, null, ShopHUD.DepthMode.None); break;
            // ItemShop and ItemShop_Inventory open the same inventory mode.
            case SceneName.ItemShop_Inventory:   SceneSelector.LoadItemShop(ShopHUD.Mode.Inventory, null, ShopHUD.DepthMode.None); break;
            case SceneName.ItemShop_ItemShop:    SceneSelector.LoadItemShop(ShopHUD.Mode.ItemShop, null, ShopHUD.DepthMode.None); break;
            case SceneName.ItemShop_CPShop:      SceneSelector.LoadItemShop(ShopHUD.Mode.CPShop, null, ShopHUD.DepthMode.None); break;
            case SceneName.CodeInput:           SceneSelector.LoadCodeInput();           break;
            case SceneName.EventRanking:        SceneSelector.LoadEventRankingScene();   break;
            case SceneName.Config:              SceneSelector.LoadConfig();              break;
            case SceneName.AvatarCustomize:     SceneSelector.LoadAvatarCustomize();     break;
            // Opens a web panel with option instead of changing scene.
            case SceneName.WebView:             NoticeWebPanel.Open(option);             break;
            case SceneName.TradeShop:           SceneSelector.LoadTradeShop();           break;
            case SceneName.Trial:               SceneSelector.LoadTrial();               break;
            case SceneName.TrialEvent:          SceneSelector.LoadTrialEvent();          break;
            case SceneName.Nightmare:           SceneSelector.LoadNightmare();          break;
            case SceneName.RetryGolfCourse:
            {
                SceneSelector.LoadGolfCourseScene();
                break;
            }
            // A member without a case, such as DriconEvent, leaves the current scene unchanged.
            default: break;
        }
    }

    public void SetSceneName(string name)
    {
        // Replaces both the scene and the option.
        sceneName = GetSceneName(name, out option);
    }

    public static SceneName GetSceneName(string name, out string option)
    {
        option = string.Empty;
        // Example: "gacha@12|34" gives name "gacha" and option "12|34", and parses to Gacha. Any
        // third '@' piece is dropped, and an unknown name makes Enum.Parse throw
        // ArgumentException.
        if (name.Contains("@"))
        {
            var temp = name.Split('@');
            name = temp[0];
            option = temp[1];
        }

        return (SceneName)Enum.Parse(typeof(SceneName), name, true);
    }
}
