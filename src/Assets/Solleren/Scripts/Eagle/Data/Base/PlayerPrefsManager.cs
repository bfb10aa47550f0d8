using System;
using UnityEngine;

/// <summary>
/// ゲーム・ユーザー・キャラクターのローカルデータを扱うクラス.
/// </summary>
public static class PlayerPrefsManager
{
    #region キー定義

    /// <summary>実績一覧.</summary>
    public enum Achievements
    {
		/// <summary> 結束新手教學 </summary>
		結束新手教學,
        /// <summary> 獲得博蒂 </summary>
        獲得博蒂,
        /// <summary> 獲得老鷹 </summary>
        獲得老鷹,
        /// <summary> 獲得信天翁 </summary>
        獲得信天翁,
        /// <summary> 獲得一桿進洞 </summary>
        獲得一桿進洞,
        /// <summary> 獲得獵鷹 </summary>
        獲得獵鷹,
        /// <summary> 開放海豚海上渡假村 </summary>
        開放海豚海上渡假村,
        /// <summary> 開放雪風山 </summary>
        開放雪風山,
        /// <summary> 開放天空遺跡 </summary>
        開放天空遺跡,
        /// <summary> 開放蜜糖伊甸園 </summary>
        開放蜜糖伊甸園,
        /// <summary> 參加隊伍 </summary>
        參加隊伍,
        /// <summary> 達到等級5 </summary>
        達到等級5,
        /// <summary> 達到等級10 </summary>
        達到等級10,
        /// <summary> 達到等級20 </summary>
        達到等級20,
        /// <summary> 達到等級30 </summary>
        達到等級30,
        /// <summary> 達到等級40 </summary>
        達到等級40,
        /// <summary> 達到等級50 </summary>
        達到等級50,
        /// <summary> 贏得對戰 </summary>
        贏得對戰,
        /// <summary> 贏得10戰 </summary>
        贏得10戰,
        /// <summary> 贏得15戰 </summary>
        贏得15戰,
        /// <summary> 贏得25戰 </summary>
        贏得25戰,
        /// <summary> 贏得50戰 </summary>
        贏得50戰,
        /// <summary> 贏得100戰 </summary>
        贏得100戰,
        /// <summary> 鍊金 </summary>
        鍊金,
        /// <summary> 進行合成 </summary>
        進行合成,
        /// <summary> 變更裝備 </summary>
        變更裝備,
        /// <summary> 勳章數5 </summary>
        勳章數5,
        /// <summary> 勳章數20 </summary>
        勳章數20,
        /// <summary> 勳章數35 </summary>
        勳章數35,
        /// <summary> 勳章數50 </summary>
        勳章數50,
        /// <summary> 開放純淨樹葉森林 </summary>
        開放純淨樹葉森林,
		/// <summary> 開放深紅峽谷 </summary>
		開放深紅峽谷,
    }

    /// <summary>グローバル (USER非依存) キー一覧.</summary>
    public enum AppKey
    {
        /// <summary> SNSセッション端末ID </summary>
        SnsCurrentDeviceId,
        /// <summary> SNSセッション認証 </summary>
        SnsActivation,
        /// <summary> SNSセッションリダイレクト </summary>
        SnsRedirect,
        /// <summary> SNSセッションID </summary>
        SnsId,
        /// <summary> セッション ログインID </summary>
        LoginId,
        /// <summary> セッション ベースログインID </summary>
        BaseLoginId,
		/// <summary> SE Volume </summary>
		SEVolume,
		/// <summary> BGM Volume</summary>
		BGMVolue,
		/// <summary> SE Volume </summary>
		SEVolumeDefault,
		/// <summary> BGM Volume</summary>
		BGMVolumeDefault,
		/// <summary> 現在のユーザー </summary>
		ExistUser,
		/// <summary> 奥義演出表示設定 </summary>
		SkillCutInDisabled,
		/// <summary> アイテム演出表示設定</summary>
		EquipEffectDisabled,
	}

    /// <summary> キャラクター依存キー一覧.</summary>
    public enum CharacterKey
    {
        /// <summary> ハードモード表示 </summary>
        HardModeAppearance,
        /// <summary> ハードモード解除メッセージ </summary>
        ReadHardModeUnlockMessage,
        /// <summary> チャレンジャー発見率 </summary>
        ChallengerEncountRate,
        /// <summary> チャレンジャー発見予約 </summary>
        ChallengerEncountReserve,
        /// <summary> チャレンジャー発見相手名前 </summary>
        ChallengerEncountOpponentName,
        /// <summary> チャレンジャー発見ランク </summary>
        ChallengerEncountRank,
        /// <summary> プレゼント受取日時 </summary>
        PresentBoxLastCheck,
        /// <summary> MP </summary>
        Mp,
        /// <summary> ホール解禁日時 </summary>
        LastHoleUnlockTime,
        /// <summary> 最終ログイン日時 </summary>
        LastLoginTime,
        /// <summary> 最終対戦日時 </summary>
        LastBattleTime,
        /// <summary> 最終メッセージ送信日時 </summary>
        LastChatTime,
        /// <summary> 最終メッセージ受信日時 </summary>
        LastChatMessageTimestamp,
        /// <summary> 最終ミニチャットメッセージID </summary>
        LastMiniChatMessageId,
        /// <summary> 最終ミニチャットメッセージ表示日時 </summary>
        LastMiniChatMessageTimestamp,
        /// <summary> 最終ミニチャットメッセージ表示クールタイム </summary>
        LastMiniChatMessageCoolTimestamp,
        /// <summary> コストオーバー表示 </summary>
        CostOverShow,
        /// <summary> ゲーム内お知らせ表示日時 </summary>
        NoticeShowLastTime,
        /// <summary> 未プレイ解放ホールリスト </summary>
        NewUnlockedHoleList,
        /// <summary> クラス対戦のランク </summary>
        LastRank,
        /// <summary> クラス対戦のポイント </summary>
        LastRankPoints,
        /// <summary> デフォルトベースのベースアイテムID </summary>
        DefaultBaseItemID,
        /// <summary> レアリティベースのベースアイテムID </summary>
        EnchantBaseItemID,
        /// <summary> チームイベント ストーリー確認表示 </summary>
        TeamEventScenarioCode,
        //トライアルステージストーリー再生フラグ
        TrialStageScenarioFlag,
        /// <summary> ナイトメア　継続データ：セッションキー </summary>
        NightmareResumeSessionKey,
        /// <summary> ナイトメア　継続データ：スコアカード </summary>
        NightmareResumeRecord,
        /// <summary> ナイトメア　継続データ：途中ホール </summary>
        NightmareResumeHole,
        /// <summary> ナイトメア　継続データ：途中ホール：ショット記録 </summary>
        NightmareResumeShot,
		/// <summary> ナイトメアプロローグストーリー確認 </summary>
		NightmarePrologueScenarioFlag,
		/// <summary> 最高レアリティランプアイコン </summary>
		RarestItemRarity,
    }

    /// <summary> ユーザー依存キー一覧.</summary>
    public enum UserKey
    {
        /// <summary> チャレンジャー発見ダイアログ表示 </summary>
        ChallengerEncountReserveDialog,
        /// <summary> ランキングウインドウ表示 </summary>
        ClassRewardWindow,
        /// <summary> 終了メッセージを表示したホール </summary>
        EndMessageHoleId,
        /// <summary> 利用規約同意 </summary>
        TermsOfServiceAgreement,
        /// <summary> 利用規約同意したバージョン </summary>
        TermsOfServiceAgreementVersion,
        /// <summary> 合成ページ レア度設定 </summary>
        CompositionRaritySetting,
	    /// <summary> ガチャの説明ダイアログを表示済み </summary>
		BoxGachaExplainDialog,
        /// <summary> Team Event identifier </summary>
        TeamEventExplainDialog,
		/// <summary> Welsazaダイアログを表示済み </summary>
		WelsazaDialog,
		/// <summary> Welsaza課金ポイント </summary>
		WelsazaPayCp,
		/// <summary> Welsazaからのお知らせ </summary>
		WelsazaAdminNotice,
		/// <summary> ログインボーナスのストーリー表示済みフラグ </summary>
		LoginBonusScenario,
		/// <summary> 錬金合成の説明メッセージ表示フラグ </summary>
		EnchantCompositionExplainFlag,
		/// <summary> 通常合成回数 </summary>
		NormalCompositionCount,
		/// <summary> 錬金合成回数 </summary>
		EnchantCompositionCount,
	}

    #endregion

    /// <summary>
    /// PlayerPrefs設定.
    /// ゲーム共通キー
    /// USER固有キー
    /// CHARACTER固有キー
    /// プレフィックスを自動で付与
    /// </summary>
	public static string MakeKey<T>(T key) where T : struct
	{
		// The type of T picks the prefix. Character keys are scoped by character id, User keys by
		// user id, and App keys are shared. Example: CharacterKey.Mp with character id 42 gives
		// "Character42_Mp".
		if (typeof(T) == typeof(CharacterKey)) {
			// The key depends on the current character, so switching characters switches the data.
			// The enum member's name is stored, not its number: renaming a member orphans saved
			// values, while reordering members does not.
			return "Character" + WebAPIManager.GetInstance().CharacterInfo.Id + "_" + key;
		} else if (typeof(T) == typeof(UserKey)) {
			return "User" + WebAPIManager.GetInstance().UserInfo.Id + "_" + key;
		} else if (typeof(T) == typeof(AppKey)) {
			return "App_" + key;
		} else {
			Debug.LogError("[COMMON] Invalid PlayerPrefsKey Type");
			// Any other struct type reaches here and yields a null key.
			return null;
		}
	}

    /// <summary>値の消去.</summary>
    public static void Delete<KeyType>(KeyType key) where KeyType : struct
    {
        PlayerPrefs.DeleteKey(MakeKey(key));
    }

    /// <summary> int型を読込.</summary>
    public static int GetInt<KeyType>(KeyType key) where KeyType : struct
    {
        // A missing key reads as 0.
        return PlayerPrefs.GetInt(MakeKey(key));
    }

    /// <summary> int型を保存.</summary>
    public static void SetInt<KeyType>(KeyType key, int value) where KeyType : struct
    {
        PlayerPrefs.SetInt(MakeKey(key), value);
    }

    /// <summary> bool型を読込.</summary>
    public static bool GetBool<KeyType>(KeyType key) where KeyType : struct
    {
        // Only a stored 1 reads as true; a missing key or any other int reads as false.
        return PlayerPrefs.GetInt(MakeKey(key)) == 1;
    }

    /// <summary> bool型を保存.</summary>
    public static void SetBool<KeyType>(KeyType key, bool value) where KeyType : struct
    {
        PlayerPrefs.SetInt(MakeKey(key), value ? 1 : 0);
    }

    /// <summary> float型を読込.</summary>
    public static float GetFloat<KeyType>(KeyType key) where KeyType : struct
    {
        return PlayerPrefs.GetFloat(MakeKey(key));
    }

    /// <summary> float型を読込(初期値を指定).</summary>
    public static float GetFloat<KeyType>(KeyType key, float defaultValue) where KeyType : struct
    {
        return PlayerPrefs.GetFloat(MakeKey(key), defaultValue);
    }

    /// <summary> float型を保存.</summary>
    public static void SetFloat<KeyType>(KeyType key, float value) where KeyType : struct
    {
        PlayerPrefs.SetFloat(MakeKey(key), value);
    }

    /// <summary> string型を読込.</summary>
    public static string GetString<KeyType>(KeyType key) where KeyType : struct
    {
        return PlayerPrefs.GetString(MakeKey(key));
    }

    /// <summary> string型を保存.</summary>
    public static void SetString<KeyType>(KeyType key, string value) where KeyType : struct
    {
        PlayerPrefs.SetString(MakeKey(key), value);
    }

    /// <summary> DateTime型を読込.</summary>
    public static DateTime GetDateTime<KeyType>(KeyType key) where KeyType : struct
    {
        var text = PlayerPrefs.GetString(MakeKey(key));
        if (string.IsNullOrEmpty(text)) {
            // Missing or empty text yields default(DateTime), the minimum date.
            return new DateTime();
        } else {
            // Parses with the current culture, matching SetDateTime. Text written under another
            // culture can fail with FormatException.
            return DateTime.Parse(text);
        }
    }

    /// <summary> DateTime型を保存.</summary>
    public static void SetDateTime<KeyType>(KeyType key, DateTime value) where KeyType : struct
    {
        // ToString uses the current culture's general format, which drops fractional seconds, so
        // the round trip loses milliseconds.
        PlayerPrefs.SetString(MakeKey(key), value.ToString());
    }

    /// <summary>
    /// 初回起動フラグを処理する1回限りのフラグ.
    /// </summary>
    /// <returns>初回起動の場合は True.</returns>
    public static bool ReadOnceFlag<KeyType>(KeyType key) where KeyType : struct
    {
        // True only the first time for a key, because the flag is set to 1 before returning. Any
        // nonzero stored value also counts as already read.
        var flag = GetInt(key);
        SetInt(key, 1);
        return (flag == 0);
    }

    /// <summary>
    /// キーの加算及びインクリメント値を返す.
    /// </summary>
    /// <returns>加算後の値.</returns>
    public static int IncrementKey<KeyType>(KeyType key) where KeyType : struct
    {
        // A missing key starts at 0, so the first call stores and returns 1.
        var num = PlayerPrefs.GetInt(MakeKey(key));
        PlayerPrefs.SetInt(MakeKey(key), ++num);
        return num;
    }
}
