using UnityEngine;
using System;
using Solleren.Eagle.Network;
using Eagle;

/// <summary>
/// チャレンジャー (リプレイ対戦の挑戦者) との遭遇
/// 対戦を始めるたびに遭遇率が上がり、抽選に当たるとサーバーで挑戦者の対戦を作って、
/// その対戦 ID・相手の名前・ランクをプレイヤーが受けるか保留するまで保持する
/// </summary>
public class ChallengerEncount
{
	public enum EncountCheckType
	{
		Login,
		SingleBattle,
		SingleResult,
		ReplayBattle,
	}

	// 対戦を始めたときに上がる遭遇率 (%)
	private const int SINGLE_BATTLE_RATE_UP = 10;
	private const int REPLAY_BATTLE_RATE_UP = 5;

	private static ChallengerEncount instance;

	public static ChallengerEncount Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ChallengerEncount();
			}
			return instance;
		}
	}

	// 遭遇した挑戦者をあとで受けることにしたか
	private bool reserved;

	private bool HasChallenger
	{
		get { return PlayerPrefsManager.GetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountReserve) != 0; }
	}

	/// <summary>
	/// 遭遇の判定。対戦の開始時 (SingleBattle, ReplayBattle) に遭遇率を上げて抽選する
	/// ログイン時 (Login) は前に受けなかった挑戦者を保留中にする (メインメニューの遭遇ボタンから受けられる)
	/// 判定が終わったら onFinished を呼ぶ
	/// </summary>
	public void CheckEncount(EncountCheckType type, Action onFinished = null)
	{
		if (type == EncountCheckType.Login)
		{
			reserved = HasChallenger;
		}
		int rateUp = type == EncountCheckType.SingleBattle ? SINGLE_BATTLE_RATE_UP
			: type == EncountCheckType.ReplayBattle ? REPLAY_BATTLE_RATE_UP : 0;
		if (rateUp == 0 || HasChallenger)
		{
			Finish(onFinished);
			return;
		}

		int rate = PlayerPrefsManager.GetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountRate) + rateUp;
		if (UnityEngine.Random.Range(0, 100) >= rate)
		{
			PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountRate, rate);
			Finish(onFinished);
			return;
		}

		var manager = WebAPIManager.GetInstance();
		manager.WebAPI.StartTask(manager.WebAPI.Interface.CreateEncountReplayBattleAsync(manager.CharacterInfo.Id, null, null)
			.OnComplete(t =>
			{
				if (t.IsCompleted)
				{
					var opponent = t.Result.OpponentBattleInfo;
					PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountRate, 0);
					PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountReserve, t.Result.ReplayBattleInfo.Id);
					PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.ChallengerEncountOpponentName, opponent.CharacterName);
					PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountRank, opponent.CharacterRank);
				}
				Finish(onFinished);
			}));
	}

	/// <summary>
	/// 挑戦者を保留中か (保留中はリザルトなどで自動で遭遇ダイアログを出さない)
	/// </summary>
	public bool IsReserve()
	{
		return HasChallenger && reserved;
	}

	/// <summary>
	/// 挑戦者がいれば遭遇のカットインとダイアログを出す (保留したあとはダイアログだけ)
	/// </summary>
	public void ShowEncountDialog()
	{
		if (!HasChallenger)
		{
			return;
		}
		var manager = WebAPIManager.GetInstance();
		int characterId = manager.CharacterInfo.Id;
		int battleId = PlayerPrefsManager.GetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountReserve);
		var ownBattle = manager.WebAPI.Interface.GetReplayBattleAsync(characterId, battleId);
		manager.WebAPI.StartTask(ownBattle
			.ContinueWithTask(() => manager.WebAPI.Interface.GetReplayBattleAsync(characterId, ownBattle.Result.ReplayBattleInfo.ParentBattleId.Value))
			.OnComplete(t =>
			{
				if (!t.IsCompleted)
				{
					return;
				}
				var opponent = t.Result.ReplayBattleInfo;
				var ui = (UnityEngine.Object.Instantiate(Resources.Load(EncountUI.prefabPath)) as GameObject).GetComponent<EncountUI>();
				Action onReceive = () => StartBattle(battleId, opponent);
				Action onReserve = () => { reserved = true; };
				if (reserved)
				{
					ui.ShowDialog(opponent, PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.ChallengerEncountOpponentName), onReceive, onReserve);
				}
				else
				{
					ui.ShowCutInDialog(opponent, onReceive, onReserve);
				}
			}));
	}

	/// <summary>
	/// 挑戦を受ける: 遭遇の記録を消して、対戦相手の紹介へ
	/// </summary>
	private void StartBattle(int battleId, ReplayBattleInfo opponent)
	{
		reserved = false;
		PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountReserve, 0);
		EventMode.Current = EventMode.Mode.EncountBattle;
		HoleResultInfo.Clear();
		var holeInfo = new CharacterHoleInfo();
		holeInfo.ReplayBattleId = battleId;
		holeInfo.ParentBattleId = opponent.Id;
		holeInfo.HoleSetCode = opponent.MasterHoleSetCode;
		SharedObjectManager.Register(holeInfo);
		SceneSelector.LoadReplayBattleMatching(1);
	}

	private static void Finish(Action onFinished)
	{
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
