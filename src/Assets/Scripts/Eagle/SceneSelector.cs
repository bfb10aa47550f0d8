using UnityEngine;
using Solleren.Eagle.Network;

namespace Eagle
{
	/// <summary>
	/// シーンの切り替え
	/// 読み込みを始めると「ロード中」になり、読み込んだシーンの準備ができたら CloseNowLoading で閉じる
	/// ゴルフコースと対戦のシーンはホール情報を SharedObjectManager に登録し、GameMode を切り替えてから読み込む
	/// </summary>
	public static class SceneSelector
	{
		private const string MAIN_MENU = "MainMenu";
		private const string HOLE_SELECT = "HoleSelect";
		private const string REPLAY_HOLE_SET_SELECT = "ReplayHoleSetSelect";
		private const string GOLF_COURSE = "GolfCourse";
		private const string REPLAY_BATTLE_MATCHING = "ReplayBattleMatching";
		private const string TITLE = "Title";
		private const string CHARACTER_SELECT = "CharacterSelect";
		private const string NIGHTMARE_BREAK = "NightmareBreak";
		private const string LOCKER_ROOM = "LockerRoom";
		private const string COURSE_SELECT = "CourseSelect";
		private const string GACHA = "Gacha";
		private const string GACHA_RESULT = "GachaResult";

		// LoadReplayBattleMatching の種類
		private const int MATCHING_TRIAL_STAGE = 2;

		private static bool nowLoading;

		private static void Load(string sceneName)
		{
			nowLoading = true;
			Application.LoadLevel(sceneName);
		}

		public static bool NowLoading()
		{
			return nowLoading;
		}

		public static void CloseNowLoading()
		{
			nowLoading = false;
		}

		public static bool IsGolfCourse()
		{
			return Application.loadedLevelName == GOLF_COURSE;
		}

		public static bool IsMainMenu()
		{
			return Application.loadedLevelName == MAIN_MENU;
		}

		public static bool IsCourseSelect()
		{
			return Application.loadedLevelName == COURSE_SELECT;
		}

		public static bool IsHoleSelect()
		{
			return Application.loadedLevelName == HOLE_SELECT;
		}

		public static bool IsLockerRoom()
		{
			return Application.loadedLevelName == LOCKER_ROOM;
		}

		public static bool IsGacha()
		{
			return Application.loadedLevelName == GACHA;
		}

		public static bool IsGachaResult()
		{
			return Application.loadedLevelName == GACHA_RESULT;
		}

		public static void LoadGachaResult()
		{
			Load(GACHA_RESULT);
		}

		public static void LoadTitle()
		{
			Load(TITLE);
		}

		public static void LoadCharacterSelect()
		{
			Load(CHARACTER_SELECT);
		}

		public static void LoadNightmareBreak()
		{
			Load(NIGHTMARE_BREAK);
		}

		public static void LoadLockerRoom()
		{
			Load(LOCKER_ROOM);
		}

		public static void LoadCourseSelect()
		{
			Load(COURSE_SELECT);
		}

		public static void LoadMainMenu()
		{
			Load(MAIN_MENU);
		}

		public static void LoadHoleSelect()
		{
			Load(HOLE_SELECT);
		}

		public static void LoadReplayHoleSetSelect()
		{
			EventMode.Current = EventMode.Mode.Normal;
			Load(REPLAY_HOLE_SET_SELECT);
		}

		public static void LoadTournamentReplayHoleSetSelect()
		{
			EventMode.Current = EventMode.Mode.Tournament;
			Load("TournamentReplayHoleSetSelect");
		}

		public static void LoadEventRankingScene()
		{
			Load("EventRanking");
		}

		private static void LoadGolfCourse(CharacterHoleInfo holeInfo, GameMode.Mode mode)
		{
			SharedObjectManager.Register(holeInfo);
			GameMode.Current = mode;
			Load(GOLF_COURSE);
		}

		public static void LoadSinglePlayGolfCourse(CharacterHoleInfo holeInfo)
		{
			LoadGolfCourse(holeInfo, GameMode.Mode.SinglePlay);
		}

		public static void LoadReplayBattleGolfCourse(CharacterHoleInfo holeInfo)
		{
			LoadGolfCourse(holeInfo, GameMode.Mode.ReplayBattle);
		}

		public static void LoadTrialStageGolfCourse(CharacterHoleInfo holeInfo)
		{
			LoadGolfCourse(holeInfo, GameMode.Mode.TrialStage);
		}

		/// <summary>
		/// 対戦相手の紹介。matchingType 1: リプレイ対戦、2: トライアルステージのボス戦
		/// ホール情報は呼ぶ側が SharedObjectManager に登録しておく
		/// </summary>
		public static void LoadReplayBattleMatching(int matchingType)
		{
			GameMode.Current = matchingType == MATCHING_TRIAL_STAGE ? GameMode.Mode.TrialStage : GameMode.Mode.ReplayBattle;
			Load(REPLAY_BATTLE_MATCHING);
		}

		public static void LoadComposition()
		{
			Load("Composition");
		}

		/// <summary>チーム。guildId が 0 でなければそのチームを表示する。チームに入っていなければ他のチームの一覧から開く</summary>
		public static void LoadGuild(int guildId = 0)
		{
			if (guildId != 0)
			{
				SharedObjectManager.Register(GuildInfo.displayGuildIdKey, guildId);
			}
			else
			{
				SharedObjectManager.Unregister(GuildInfo.displayGuildIdKey);
				if (WebAPIManager.GetInstance().CharacterInfo.GuildId == null)
				{
					SharedObjectManager.Register(GuildInfo.stateOfStart, true);
				}
			}
			Load("Guild");
		}

		public static void LoadRanking()
		{
			Load("Ranking");
		}

		public static void LoadRankingDetails()
		{
			Load("RankingDetails");
		}

		public static void LoadPresentBox()
		{
			Load("PresentBox");
		}

		public static void LoadCloset()
		{
			Load("Closet");
		}

		public static void LoadEvent()
		{
			Load("Event");
		}

		/// <summary>ガチャ。gachaCode が 0 でなければそのガチャを最初に表示する</summary>
		public static void LoadGacha(int gachaCode)
		{
			if (gachaCode != 0)
			{
				SharedObjectManager.Register("DefaultGachaCode", gachaCode);
			}
			else
			{
				SharedObjectManager.Unregister("DefaultGachaCode");
			}
			Load("Gacha");
		}

		public static void LoadNightmare()
		{
			Load("Nightmare");
		}

		public static void LoadNightmareGolfCourse(CharacterHoleInfo holeInfo)
		{
			LoadGolfCourse(holeInfo, GameMode.Mode.Nightmare);
		}

		public static void LoadReplayBattleSeason2()
		{
			Load("ReplayBattleSeason2");
		}

		public static bool IsReplayBattleSeason2()
		{
			return Application.loadedLevelName == "ReplayBattleSeason2";
		}

		public static void LoadConfig()
		{
			Load("Option");
		}

		public static bool IsConfig()
		{
			return Application.loadedLevelName == "Option";
		}

		public static void LoadActivation()
		{
			Load("Activation");
		}

		public static void LoadCodeInput()
		{
			Load("CodeInput");
		}

		public static bool IsCodeInput()
		{
			return Application.loadedLevelName == "CodeInput";
		}

		public static bool IsGuild()
		{
			return Application.loadedLevelName == "Guild";
		}

		/// <summary>チーム画面を他のチームの一覧から開く (TeamHUD が STATE_OF_START を見る)</summary>
		public static void LoadGuildWithOtherTeam()
		{
			SharedObjectManager.Register(GuildInfo.stateOfStart, true);
			Load("Guild");
		}

		public static void LoadTeamEvent()
		{
			Load("TeamEvent");
		}

		public static bool IsTrial()
		{
			return Application.loadedLevelName == "Trial" || Application.loadedLevelName == "TrialEvent";
		}

		public static void LoadTrial()
		{
			Load("Trial");
		}

		public static void LoadTrialEvent()
		{
			Load("TrialEvent");
		}

		public static bool IsReplayHoleSetSelect()
		{
			return Application.loadedLevelName == REPLAY_HOLE_SET_SELECT;
		}

		public static bool IsComposition()
		{
			return Application.loadedLevelName == "Composition";
		}

		public static bool IsVisualLockerRoom()
		{
			return Application.loadedLevelName == "VisualLockerRoom";
		}

		public static void LoadVisualLockerRoom()
		{
			Load("VisualLockerRoom");
		}

		public static bool IsCloset()
		{
			return Application.loadedLevelName == "Closet";
		}

		public static bool IsPresentBox()
		{
			return Application.loadedLevelName == "PresentBox";
		}

		public static bool IsRanking()
		{
			return Application.loadedLevelName == "Ranking";
		}

		public static bool IsAvatarCustomize()
		{
			return Application.loadedLevelName == "AvatarCustomize";
		}

		public static void LoadAvatarCustomize()
		{
			Load("AvatarCustomize");
		}

		public static bool IsTradeShop()
		{
			return Application.loadedLevelName == "TradeShop";
		}

		public static void LoadTradeShop()
		{
			Load("TradeShop");
		}

		public static bool IsItemShop()
		{
			return ShopHUD.Opened;
		}

		/// <summary>ショップ。開くモードと重なり方は ShopHUD が SharedObjectManager から受け取る</summary>
		public static void LoadItemShop(ShopHUD.Mode mode, System.Action onDestroy = null, ShopHUD.DepthMode depthMode = ShopHUD.DepthMode.None)
		{
			SharedObjectManager.Register("ShopDefaultMode", mode);
			SharedObjectManager.Register("ShopDepthMode", depthMode);
			// ショップは今のシーンの上に開くプレハブ (ProfileHUD は "ShopHUD(Clone)" を探す)。戻るボタンで自身を破棄する
			var shop = (Object.Instantiate(Resources.Load("UIs/Shop/ShopHUD")) as GameObject).GetComponent<ShopHUD>();
			shop.onDestroy = onDestroy;
		}

		/// <summary>登録済みのホール情報で、今のモードのままゴルフコースをやり直す</summary>
		public static void LoadGolfCourseScene()
		{
			Load(GOLF_COURSE);
		}

		/// <summary>個人プレイのリザルト。ホール情報・記録 (HoleRecord)・FinishHole の結果は SharedObjectManager に登録しておく</summary>
		public static void LoadSinglePlayResult()
		{
			Load("SinglePlayResult");
		}
	}
}
