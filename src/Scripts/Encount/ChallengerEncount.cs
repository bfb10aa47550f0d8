using UnityEngine;
using System;
using Solleren.Eagle.Network;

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

	private bool HasChallenger
	{
		get { return PlayerPrefsManager.GetInt(PlayerPrefsManager.CharacterKey.ChallengerEncountReserve) != 0; }
	}

	/// <summary>
	/// 遭遇の判定。対戦の開始時 (SingleBattle, ReplayBattle) に遭遇率を上げて抽選する
	/// 判定が終わったら onFinished を呼ぶ
	/// </summary>
	public void CheckEncount(EncountCheckType type, Action onFinished = null)
	{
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

	private static void Finish(Action onFinished)
	{
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
