using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;

/// <summary>
/// ゴルフコースのシーンのルート（オブジェクト名 "Controller"）
/// SharedObjectManager のホール情報からホールを組み立て、ゲージの操作でショットを打ち、カップインでホールを終える
/// </summary>
public class GolfCourseController : MonoBehaviour
{
	[SerializeField]
	private ShotGauge shotGauge;
	[SerializeField]
	private ShotResultUI shotResultUI;
	[SerializeField]
	private ClubSelector clubSelector;
	[SerializeField]
	private ClubTableUI clubTable;
	// カーブのボタン（押すと ShowCurveTypeTable が届く）とスキルのボタン（空なら ShowSkillTable が届く）
	[SerializeField]
	private CurveTypeSelectButton curveTypeSelectButton;
	[SerializeField]
	private SkillSelectButton skillSelectButton;
	[SerializeField]
	private SkillMpInfo skillMpInfo;
	[SerializeField]
	private WindParameter windParameter;
	private SpinArrowGuide spinArrowGuide;
	[SerializeField]
	private LieDisplay lieDisplay;

	// ティーからグリーン手前までのフェアウェイの幅、グリーンの大きさ（メートル）
	private static readonly float fairwayWidth = 60f;
	private static readonly float greenSize = 40f;
	private static readonly float cupSize = 0.108f;
	private static readonly float cupDepth = 0.2f;
	// ショットの結果を見せる時間（秒）
	private static readonly float shotResultTime = 1f;
	// ホールのスコアの演出を見せる時間（秒）
	private static readonly float resultEffectTime = 3f;

	private CharacterHoleInfo holeInfo;
	private HOLE_DATA holeData;
	private GolfCourse course;
	private GolfPlayer player;
	private HoleRecord holeRecord;
	private GolfCourseResultEffect resultEffect;
	// カーブとスキルのテーブル（ボタンから開く）
	private CurveTypeTableUI curveTable;
	private SkillTableUI skillTable;
	private HeightGridController heightGrid;
	private CameraSelector cameraSelector;
	// トライアルステージ：クリア条件の一覧、時間制限のタイマー、リングの条件のリング
	private TrialStageObjectiveListUI trialObjectiveList;
	private CountDownTimer trialTimer;
	private HoleRingRoot trialRingRoot;
	// リプレイ対戦：プレイ前のキャラクター情報（階級の変化を見せる）とホールの記録を送った結果の報酬
	private CharacterInfo battleBeforeCharacterInfo;
	private ReplayBattleRewardInfo battleRewardInfo;
	// ホール（セット）開始時の情報。最初のショットを始めるまで見せる
	private GameObject holeSetStartInfo;

	public GolfPlayer Player { get { return player; } }

	public HoleRecord HoleRecord { get { return holeRecord; } }

	void Awake()
	{
		name = "Controller";
		curveTable = UIBehaviour.LoadChildUIFromPath(transform, "UIs/GolfCourseHUD/2DParts/Curve Table").GetComponent<CurveTypeTableUI>();
		skillTable = UIBehaviour.LoadChildUIFromPath(transform, "UIs/GolfCourseHUD/2DParts/Skill Table").GetComponent<SkillTableUI>();
		skillTable.gameObject.SetActive(false);
		spinArrowGuide = UIBehaviour.LoadChildUIFromPath(transform, "UIs/GolfCourseHUD/2DParts/Spin Arrow Guide").GetComponent<SpinArrowGuide>();
	}

	void Start()
	{
		holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
		holeData = holeInfo.GetHoleData();

		GolfEngine.Initialize(holeData.master_course_code);
		course = BuildHole();
		course.Setup(null, null);
		GolfCourse.RandomizeGreenNumber();

		player = CreatePlayer();
		holeRecord = new HoleRecord(holeData, player.BallPosition);
		holeRecord.PlayerFirstMp = player.Mp;
		GolfEngine.Player = player;
		GolfEngine.Scorerer = new Scorerer(holeRecord);
		GolfEngine.BallSpin = spinArrowGuide;
		GolfEngine.WindDirection = Quaternion.AngleAxis(holeInfo.WindAngle, Vector3.up) * Vector3.forward;
		GolfEngine.WindVelocity = holeInfo.WindVelocity;
		windParameter.Angle = holeInfo.WindAngle;
		windParameter.Velocity = holeInfo.WindVelocity;
		GolfEngine.SetEventListner(player.GolfBall);
		GolfEngine.onShotFinished += OnShotFinished;

		GameObject grid = Instantiate(Resources.Load("GolfCourseObjects/HeightGrid")) as GameObject;
		heightGrid = grid.GetComponent<HeightGridController>();
		heightGrid.Player = player;
		// カメラ（"CameraRoot(Clone)"）はモードでカメラを切り替え、高さのグリッドはそれに従う。風の表示はこのカメラの向きに合わせる
		cameraSelector = (Instantiate(Resources.Load("GolfCourseObjects/CameraRoot")) as GameObject).GetComponent<CameraSelector>();
		cameraSelector.Player = player;
		cameraSelector.onCameraChanged += heightGrid.OnCameraChanged;

		GameObject effect = Instantiate(Resources.Load("GolfCourseObjects/GolfCourseResultEffect")) as GameObject;
		effect.transform.parent = transform;
		resultEffect = effect.GetComponent<GolfCourseResultEffect>();

		SceneSelector.CloseNowLoading();
		// 個人プレイとトライアルステージはスタミナを使ってセッションを始めてから打つ
		if (GameMode.IsSinglePlay) {
			holeSetStartInfo = Instantiate(Resources.Load("UIs/HoleSetStartInfo/SinglePlayHoleSetStartInfo")) as GameObject;
			holeSetStartInfo.GetComponent<SinglePlayHoleSetStartInfoUI>().SetHoleSetStartInfo(holeInfo);
			holeInfo.StartHole(PrepareShot);
		} else if (GameMode.IsTrialStage) {
			SetupTrialObjectives();
			holeInfo.StartTrialStage(() => {
				trialTimer.StartTimer();
				PrepareShot();
			});
		} else {
			// リプレイ対戦はホールセットの最初のホールで、打つ順と階級の昇格・降格がかかることを見せる
			if (GameMode.IsReplayBattle && holeInfo.CurrentHoleSetIndex == 0) {
				holeSetStartInfo = Instantiate(Resources.Load("UIs/HoleSetStartInfo/ReplayBattleHoleSetStartInfo")) as GameObject;
				holeSetStartInfo.GetComponent<ReplayBattleHoleSetStartInfoUI>().SetHoleSetStartInfo(holeInfo, new List<GolfPlayer> { player });
				// スタミナはホールセットで一度だけ使う
				holeInfo.DecideReplayBattleHole(PrepareShot);
			} else {
				PrepareShot();
			}
		}
	}

	void OnDestroy()
	{
		GolfEngine.onShotFinished -= OnShotFinished;
	}

	#region hole

	// コースの地形は無いので、地面の種類ごとの平らな地面でホールを作る（ティーは原点、カップは +z 方向のホールの距離）
	// 地面のオブジェクトは Ground の原点に置き、コライダーの中心で場所を決める（グリーンは Ground の原点に付け直されるため）
	private GolfCourse BuildHole()
	{
		var root = new GameObject("GolfCourse");
		var ground = new GameObject("Ground").transform;
		ground.parent = root.transform;

		float length = holeData.distance;
		float side = (greenSize - cupSize) / 2f;
		AddGround(ground, "Tee", Vector3.zero, new Vector3(10f, 1f, 10f));
		AddGround(ground, "Fairway", new Vector3(0f, 0f, (5f + length - greenSize / 2f) / 2f), new Vector3(fairwayWidth, 1f, length - greenSize / 2f - 5f));
		// グリーンはカップの穴を囲む4枚
		AddGround(ground, "Green", new Vector3(0f, 0f, length + (cupSize + side) / 2f), new Vector3(greenSize, 1f, side));
		AddGround(ground, "Green", new Vector3(0f, 0f, length - (cupSize + side) / 2f), new Vector3(greenSize, 1f, side));
		AddGround(ground, "Green", new Vector3((cupSize + side) / 2f, 0f, length), new Vector3(side, 1f, cupSize));
		Transform green = AddGround(ground, "Green", new Vector3(-(cupSize + side) / 2f, 0f, length), new Vector3(side, 1f, cupSize));
		// コースの外は一段低い OB
		AddGround(ground, "OutOfBound", new Vector3(0f, -0.5f, length / 2f), new Vector3(length * 2f, 1f, length * 3f));

		var cup = new GameObject("Cup");
		cup.layer = green.gameObject.layer;
		cup.transform.parent = green;
		cup.transform.localPosition = new Vector3(0f, -cupDepth / 2f, length);
		cup.transform.localScale = new Vector3(cupSize, cupDepth, cupSize);
		// カップの筒は中空のメッシュだが、箱しか無いので筒はトリガーにして、底を別の箱にする
		var cupMaterial = Resources.Load("PhysicMaterials/Cup", typeof(PhysicMaterial)) as PhysicMaterial;
		var cupCollider = cup.AddComponent<MeshCollider>();
		cupCollider.sharedMaterial = cupMaterial;
		cupCollider.isTrigger = true;
		var bottom = cup.AddComponent<BoxCollider>();
		bottom.sharedMaterial = cupMaterial;
		bottom.center = new Vector3(0f, -1f, 0f);

		// トライアルのリングの条件：条件が名前を挙げるリングの組 "HoleRingRoot_N" をホールの中ほどに置く
		if (GameMode.IsTrialStage && holeInfo.GetTrialStage().HasClearHoleRing) {
			var rings = Instantiate(Resources.Load("GolfCourseObjects/HoleRingRoot"), new Vector3(0f, 0f, length / 2f), Quaternion.identity) as GameObject;
			rings.name = holeInfo.GetTrialStage().GetClearHoleRingName();
			rings.transform.parent = root.transform;
		}

		return root.AddComponent<GolfCourse>();
	}

	private Transform AddGround(Transform ground, string type, Vector3 position, Vector3 size)
	{
		Transform found = ground.FindChild(type);
		GameObject go = found != null ? found.gameObject : new GameObject(type);
		go.layer = LayerMask.NameToLayer("Ground");
		go.transform.parent = ground;
		var box = go.AddComponent<BoxCollider>();
		box.center = position + new Vector3(0f, -0.5f, 0f);
		box.size = size;
		box.sharedMaterial = Resources.Load("PhysicMaterials/" + type, typeof(PhysicMaterial)) as PhysicMaterial;
		return go.transform;
	}

	private GolfPlayer CreatePlayer()
	{
		var manager = WebAPIManager.GetInstance();
		var golfPlayer = new GameObject("GolfPlayer").AddComponent<GolfPlayer>();
		golfPlayer.CharacterInfo = manager.CharacterInfo;

		var equipment = manager.CharacterEquipmentInfo;
		golfPlayer.UseableSkillList = new List<SkillInfo>();
		if (equipment != null) {
			golfPlayer.Power = equipment.calculator.Power;
			golfPlayer.Control = equipment.calculator.Control;
			golfPlayer.Spin = equipment.calculator.Spin;
			golfPlayer.Stability = equipment.calculator.Stability;
			golfPlayer.SkillPower = equipment.calculator.SkillPower;
			golfPlayer.EnchantLevel = equipment.GetEnchantEffectLevel();
			golfPlayer.UseableSkillList = equipment.GetUseableSkillList();
		}
		golfPlayer.Mp = golfPlayer.BeforeMp = golfPlayer.MaxMp;

		golfPlayer.ClubSet = ClubSet.SetupClubSet(golfPlayer.Power);
		golfPlayer.CurrentClub = golfPlayer.ClubSet[0];
		golfPlayer.ShotCurveType = SHOT_CURVE_DATA.Straight;

		GameObject ball = Instantiate(Resources.Load("GolfCourseObjects/GolfBall")) as GameObject;
		ball.name = "GolfBall";
		golfPlayer.GolfBall = ball.GetComponent<BallBehaviour>();
		golfPlayer.GolfBall.CupPosition = GolfCourse.CupPosition;
		golfPlayer.GolfBall.SetShotPosition(Vector3.zero);
		return golfPlayer;
	}

	#endregion

	#region shot

	// つぎのショットの準備（カップに向き、残りの距離に合うクラブを選び、ゲージを戻す）
	private void PrepareShot()
	{
		BallBehaviour ball = player.GolfBall;
		Vector3 toCup = ball.CupPosition - ball.transform.position;
		ball.ShotAngle = Mathf.Atan2(toCup.x, toCup.z) * Mathf.Rad2Deg;
		course.ActivateGreen(ball.IsOnGreen());

		player.UseSkill = null;
		player.BeforeMp = player.Mp;
		SetClub(SelectClubFor(ball));

		if (GolfEngine.NextShotIsAutoPutting(ball)) {
			GolfEngine.AutoPut(player);
			return;
		}
		spinArrowGuide.Setup(player);
		cameraSelector.SendMessage("OnPlayerAddress");
		shotGauge.Reset(player);
		skillMpInfo.UpdateInfo(player);
		skillSelectButton.SetSkill(SkillInfo.Empty, player);
	}

	// グリーン上はパター、それ以外は残りの距離に届くもっとも短いクラブ（届かなければ一番飛ぶクラブ）
	private GolfClub SelectClubFor(BallBehaviour ball)
	{
		if (ball.IsOnGreen()) {
			return player.ClubSet.Get(GolfClubEnum.Putter);
		}
		List<GolfClub> clubs = player.ClubSet.GetList(true, ball.IsOnTee() == false);
		for (int i = clubs.Count - 1; i >= 0; i--) {
			if (clubs[i].Distance >= ball.RemainDistance) {
				return clubs[i];
			}
		}
		return player.MaxDistanceGolfClub;
	}

	private void SetClub(GolfClub club)
	{
		player.CurrentClub = club;
		player.AssistedShotPower = Mathf.Clamp01(club.GetShotPower(player.GolfBall.RemainDistance));
		player.UpdateEstimatedLandingPoint();
		clubSelector.SetClub(club.Club);
		// ライの表示はクラブ（バンカー用のクラブか）で変わる
		lieDisplay.SendMessage("UpdateGroundStatus", player);
	}

	public void SelectClub(GolfClubEnum club)
	{
		SetClub(player.ClubSet.Get(club));
		shotGauge.Reset(player);
	}

	public void SelectCurve(SHOT_CURVE_DATA curve)
	{
		player.ShotCurveType = curve;
		player.UpdateEstimatedLandingPoint();
		shotGauge.Reset(player);
	}

	public void SelectUseSkill(SkillInfo skill)
	{
		player.UseSkill = (skill == null || skill.IsEmpty || !player.CanUseSkill(skill)) ? null : skill;
		// 回数のあるスキル（発動スキル、水切り）の回数
		player.SkillCountRemain = player.UseSkill == null ? 0 : (int)player.UseSkill.SkillA.parameter1;
		skillMpInfo.UpdateInfo(player);
		skillSelectButton.SetSkill(player.UseSkill ?? SkillInfo.Empty, player);
		skillTable.gameObject.SetActive(false);
		shotGauge.Reset(player);
	}

	void ShowClubTable()
	{
		clubTable.ShowClubTable(player);
	}

	void ShowCurveTypeTable()
	{
		curveTable.ShowCurveTypeTable(player);
	}

	void ShowSkillTable()
	{
		skillTable.gameObject.SetActive(true);
		skillTable.ShowSkillTable(player);
	}

	// スキルテーブルの外を押した：スクロール中なら止め、そうでなければ閉じる
	void CloseSkillTable()
	{
		if (skillTable.IsScroll()) {
			skillTable.StopScroll();
		} else {
			skillTable.gameObject.SetActive(false);
		}
	}

	void CloseClubTable()
	{
		clubTable.gameObject.SetActive(false);
	}

	void OnPressShotGaugeButton()
	{
		shotGauge.SendMessage("ChangeShotGaugeState");
	}

	void OnShotGaugeStart()
	{
		clubTable.gameObject.SetActive(false);
		curveTable.gameObject.SetActive(false);
		skillTable.gameObject.SetActive(false);
		if (holeSetStartInfo != null) {
			Destroy(holeSetStartInfo);
		}
	}

	void OnSelectShotGaugePower()
	{
	}

	void OnShotGaugeCancel()
	{
		shotGauge.Reset(player);
	}

	void OnShotGaugeFinish(ShotStatus status)
	{
		if (player.UseSkill != null) {
			player.Mp -= player.UseSkill.GetCost();
		}
		// このショットのプレイポイントの倍率（プレイポイントアップのスキルならその倍率）
		SkillInfo.SkillSet pointUp = player.GetSkillSet(SkillKind.PlayPointUp);
		if (pointUp != null) {
			PlayPoint.SetPointGainRatio(pointUp);
		} else {
			PlayPoint.ResetPointGainRatio();
		}
		GolfEngine.SetShotParam(status.Power, player.ShotCurveType, status.Position);
		GolfEngine.Shoot(player);
		cameraSelector.Mode = CameraSelector.CameraMode.BallChase;
	}

	// 発動スキル：パットのラインを見せる、風向きを打つ方向に戻す
	void OnInvokeSkillButton()
	{
		player.UseSkillCount();
		if (player.GetSkillSet(SkillKind.PuttingLine) != null) {
			GolfEngine.Instance.SetShotGuideEnable(true, player);
		}
		if (player.GetSkillSet(SkillKind.WindDirectionReset) != null) {
			windParameter.Angle = player.GolfBall.ShotAngle;
			GolfEngine.WindDirection = player.GolfBall.ShotRotation * Vector3.forward;
		}
	}

	private void OnShotFinished(ShotRecord record)
	{
		GolfEngine.CheckPenalty(player.GolfBall);
		int beforeMp = player.Mp;
		int recoverMp = player.GolfBall.IsCupIn() ? 0 : RecoverMp(record);
		shotResultUI.SetShotResult(record);
		if (trialObjectiveList != null) {
			trialObjectiveList.UpdateObjective(holeRecord, true);
		}
		StartCoroutine(AfterShot(beforeMp, recoverMp));
	}

	// ボールが止まるとスキルパワーの回復量だけMPが回復し（最大MPまで）、回復量のプレイポイント（MPをチャージ）がつく
	private int RecoverMp(ShotRecord record)
	{
		int recoverMp = Mathf.Min(PlayerParamMaster.Instance.GetRestoreMp(player.SkillPower), player.MaxMp - player.Mp);
		if (recoverMp <= 0) {
			return 0;
		}
		player.Mp += recoverMp;
		PlayPoint point = PlayPoint.GetMpRecoverPlayPoint(recoverMp, player.SkillPower, PlayPointType.Result);
		if (point != null) {
			record.PlayPointList.Add(point);
		}
		return recoverMp;
	}

	// 結果を見せてから、カップインならホール終了、打数の上限なら打ち切り、それ以外はMPの回復を見せてつぎのショット
	private IEnumerator AfterShot(int beforeMp, int recoverMp)
	{
		yield return new WaitForSeconds(shotResultTime);

		BallBehaviour ball = player.GolfBall;
		if (ball.IsCupIn()) {
			HoleOut();
		} else if (GolfEngine.Scorerer.GetHoleScore() >= Scorerer.LimitScore) {
			FinishHole();
		} else {
			ball.SetShotPosition(ball.transform.position);
			if (recoverMp > 0) {
				yield return StartCoroutine(ball.GetComponent<GolfBallEffect>().PlayRecoverMpEffect());
				yield return StartCoroutine(skillMpInfo.MpRecoverAnimation(beforeMp, recoverMp));
			}
			PrepareShot();
		}
	}

	#endregion

	#region hole out

	private void HoleOut()
	{
		resultEffect.CreateScoreEffect(holeRecord.GetScore(), holeRecord.StrokeCount, transform);
		FinishHole();
	}

	// 個人プレイは打数とプレイポイントを送り、記録と結果を共有してリザルトへ。ナイトメアはステージの記録に加える
	private void FinishHole()
	{
		if (GameMode.IsNightmare) {
			// ステージの打数の合計が上限に届けば失敗（結果は負けを見せてナイトメアへ戻る）
			holeInfo.SetNightmareHoleResult(holeRecord);
			holeInfo.NightmareStageResultData.CheckStageFailed(holeInfo.NightmareStageResultData.TotalStrokeCount);
			holeInfo.FinishNightmareHole(holeRecord, ShowNightmareResult);
			return;
		}
		if (GameMode.IsTrialStage) {
			FinishTrialStage();
			return;
		}
		if (GameMode.IsReplayBattle) {
			FinishReplayBattleHole();
			return;
		}
		var manager = WebAPIManager.GetInstance();
		string sessionKey = SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string;
		manager.WebAPI.StartTask(
			manager.WebAPI.Interface.FinishHoleAsync(manager.CharacterInfo.Id, sessionKey, holeRecord.StrokeCount, holeRecord.GetPlayPoints())
			.OnComplete(t => {
				if (t.IsCompleted) {
					SharedObjectManager.Register(t.Result);
					SharedObjectManager.Register(holeRecord);
					StartCoroutine(LoadResult());
				}
			}),
			FinishHole, true);
	}

	// スコアの演出を見せてからリザルトへ
	private IEnumerator LoadResult()
	{
		yield return new WaitForSeconds(resultEffectTime);
		SceneSelector.LoadSinglePlayResult();
	}

	private void ShowNightmareResult()
	{
		GameObject hud = Instantiate(Resources.Load("Prefab/GolfCourse/UI/NightmareResultHUD")) as GameObject;
		hud.GetComponent<NightmareResultHUD>().Show();
	}

	#endregion

	#region trial stage

	// ステージのクリア条件を一覧に並べる（リングはコースのリング "HoleRingRoot_N" があるときだけ）
	private void SetupTrialObjectives()
	{
		TRIAL_STAGE_DATA stage = holeInfo.GetTrialStage();
		trialTimer = gameObject.AddComponent<CountDownTimer>();
		GameObject ring = GameObject.Find(stage.GetClearHoleRingName());
		trialRingRoot = stage.HasClearHoleRing && ring != null ? ring.GetComponent<HoleRingRoot>() : null;

		GameObject list = Instantiate(Resources.Load("Prefab/GolfCourse/UI/TrialStageObjectiveList")) as GameObject;
		trialObjectiveList = list.GetComponent<TrialStageObjectiveListUI>();
		if (stage.HasClearPlayPoint) {
			trialObjectiveList.AddPlayPoint(stage.clear_pp);
		}
		if (stage.HasClearTimeLimit) {
			trialObjectiveList.AddTimeLimit(trialTimer, stage.GetClearTimeLimitSeconds());
		}
		if (trialRingRoot != null) {
			trialObjectiveList.AddHoleRing(trialRingRoot);
		}
		if (stage.HasClearShotDistance) {
			trialObjectiveList.AddShotDistance(stage.GetClearShotDistanceYards());
		}
		if (stage.HasClearNoBunker) {
			trialObjectiveList.AddNoBunker();
		}
		if (stage.HasClearFairwayKeep) {
			trialObjectiveList.AddFairwayKeep();
		}
		if (stage.HasClearAllNiceShot) {
			trialObjectiveList.AddAllNiceShot();
		}
	}

	// クリア条件を照らし合わせて結果を送り、リザルトを見せてからトライアルのマップへ（マップはクリアか失敗のシナリオを流す）
	private void FinishTrialStage()
	{
		trialTimer.StopTimer();
		var resultData = new TrialStageResultData(holeRecord, holeInfo, trialRingRoot, trialTimer);
		var manager = WebAPIManager.GetInstance();
		var api = manager.WebAPI;
		string sessionKey = SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string;
		var before = manager.CharacterInfo;
		var beforeInfo = new SinglePlayResultBeforeInformation(before.Level, before.Experience, before.MaxStorage);
		System.Action<int, int, int, CharacterInfo> onFinished = (gold, experience, gachaPoints, characterInfo) => {
			resultData.SetFinishStageResult(gold, gachaPoints);
			manager.CharacterInfo = characterInfo;
			SharedObjectManager.Register(TrialStageScenario.SharedObjectStageNumberKey, (int?)resultData.stageData.stage_number);
			SharedObjectManager.Register(TrialStageScenario.SharedObjectStateKey, resultData.GetStateString());
			StartCoroutine(ShowTrialStageResult(resultData, beforeInfo, experience));
		};
		if (holeInfo.IsTrialEvent) {
			api.StartTask(
				api.Interface.FinishTrialEventStageAsync(before.Id, holeInfo.TrialEventCode, sessionKey, resultData.IsStageClear, resultData.TotalTrophyCount, resultData.playPoint, resultData.clearTime)
				.OnComplete(t => {
					if (t.IsCompleted) {
						onFinished(t.Result.RewardGold, t.Result.RewardExperience, t.Result.RewardGachaPoints, t.Result.CharacterInfo);
					}
				}),
				FinishTrialStage, true);
		} else {
			api.StartTask(
				api.Interface.FinishTrialStageAsync(before.Id, sessionKey, resultData.IsStageClear, resultData.TotalTrophyCount, resultData.playPoint, resultData.clearTime)
				.OnComplete(t => {
					if (t.IsCompleted) {
						if (t.Result.UnlockedHoleIds != null) {
							CharacterHoleInfo.AddUnlockedHoleIds(t.Result.UnlockedHoleIds);
						}
						onFinished(t.Result.RewardGold, t.Result.RewardExperience, t.Result.RewardGachaPoints, t.Result.CharacterInfo);
					}
				}),
				FinishTrialStage, true);
		}
	}

	private IEnumerator ShowTrialStageResult(TrialStageResultData resultData, SinglePlayResultBeforeInformation beforeInfo, int experience)
	{
		yield return new WaitForSeconds(resultEffectTime);
		GameObject hud = Instantiate(Resources.Load("Prefab/GolfCourse/UI/TrialStageResultHUD")) as GameObject;
		var resultHUD = hud.GetComponent<TrialStageResultHUD>();
		System.Action showResult = () => resultHUD.ShowTrialStageResult(resultData, beforeInfo, experience, () => {
			if (holeInfo.IsTrialEvent) {
				SceneSelector.LoadTrialEvent();
			} else {
				SceneSelector.LoadTrial();
			}
		});
		// ボス戦のステージは、相手との勝敗を見せてから
		if (holeInfo.IsEnemyDataPresent()) {
			resultHUD.ShowTrialBattleResultDialog(holeInfo.PlayRecordInfo.ToTotalData(holeRecord), showResult);
		} else {
			showResult();
		}
	}

	#endregion

	#region replay battle

	// ホールのプレイ記録を送り（最後のホールなら報酬が返る）、ホールごとの結果の表を見せる
	private void FinishReplayBattleHole()
	{
		var manager = WebAPIManager.GetInstance();
		var api = manager.WebAPI;
		if (battleBeforeCharacterInfo == null) {
			battleBeforeCharacterInfo = manager.CharacterInfo;
		}
		HolePlayRecordInfo playRecord = holeRecord.ToBattleInfo(manager.CharacterInfo, manager.CharacterEquipmentInfo, string.Empty,
			holeInfo.HoleSetCode, holeInfo.WindAngle, holeInfo.WindVelocity);
		api.StartTask(
			api.Interface.SaveHolePlayRecordAsync(holeInfo.ReplayBattleId, holeInfo.MasterHoleCode, manager.CharacterInfo.Id, playRecord.ToString())
			.OnComplete(t => {
				if (t.IsCompleted) {
					battleRewardInfo = t.Result.RewardInfo;
					if (t.Result.CharacterInfo != null) {
						manager.CharacterInfo = t.Result.CharacterInfo;
					}
					StartCoroutine(ShowReplayBattleHoleResult());
				}
			}),
			FinishReplayBattleHole, true);
	}

	private IEnumerator ShowReplayBattleHoleResult()
	{
		yield return new WaitForSeconds(resultEffectTime);
		GameObject ui = UIBehaviour.LoadChildUIFromPath(transform, "UIs/GolfCourseHUD/2DParts/Replay Battle Hole Result UI");
		ui.GetComponent<ReplayBattleHoleResultUI>().ShowReplayBattleResult(holeRecord, holeInfo.GetNextHoleCode() == null);
	}

	// ホールの結果の「次のホール」：ホールセットのつぎのホールを始める
	void ReplayBattleStartNextHole()
	{
		holeInfo.MasterHoleCode = holeInfo.GetNextHoleCode().Value;
		holeInfo.CurrentHoleSetIndex++;
		holeInfo.StartReplayBattle();
	}

	// ホールの結果の「結果へ」：合計の勝敗、報酬、階級の変化
	void ShowReplayBattleResultDialog()
	{
		var after = WebAPIManager.GetInstance().CharacterInfo;
		UIBehaviour.LoadChildUIFromPath(transform, "UIs/GolfCourseHUD/2DParts/Replay Battle Issue").GetComponent<ReplayBattleIssue>().SetInfo();
		UIBehaviour.LoadChildUIFromPath(transform, "UIs/GolfCourseHUD/2DParts/Replay Battle Prize").GetComponent<ReplayBattlePrize>()
			.SetInfo(battleRewardInfo, PlayerRankTable.GetRankData(after.Rank));
		var rankResult = UIBehaviour.LoadChildUIFromPath(transform, "UIs/ReplayBattle/Rank Result").GetComponent<ReplayBattleRankResult>();
		rankResult.SetInfo(new ReplayBattleRankResult.ResultInfo {
			beforeRank = battleBeforeCharacterInfo.Rank,
			afterRank = after.Rank,
			beforePoints = battleBeforeCharacterInfo.RankPoints,
			afterPoints = after.RankPoints,
		});
	}

	#endregion
}
