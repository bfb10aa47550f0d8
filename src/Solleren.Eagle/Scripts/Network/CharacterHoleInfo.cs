/*
 * Holds one character's state for a single hole: the hole code, stroke and play-point records, cup
 * position, wind, and any trial, replay-battle or nightmare context. It looks up hole data in
 * master tables when asked. Setup methods take cup position and wind from random stage values, a
 * saved resume record or an opponent's recorded play. Web API calls then confirm or start play;
 * some deduct stamina or register a session key in the shared object store before a callback runs
 * or a scene loads. Static helpers keep a shared list of unlocked holes and skip any hole whose
 * course code is above the static lastCourseId, and the class converts the four record fields to
 * and from JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Eagle;

namespace Solleren.Eagle.Network
{
  [System.Serializable]
  public class CharacterHoleInfo
  {
    /// <summary>
    /// Create uses this constructor and then fills fields from JSON one by one, so GreenType stays
    /// -1 and wind stays zero.
    /// </summary>
    public CharacterHoleInfo()
    {
    }

    /// <summary>
    /// Sets only the four record fields, so cup position stays -1 and wind stays zero until a setup
    /// method or InitWind runs; AddUnlockedHoleIds passes null for both records.
    /// </summary>
    public CharacterHoleInfo(int characterId, int masterHoleCode, int? strokeRecord, int? playPointsRecord)
    {
      CharacterId = characterId;
      MasterHoleCode = masterHoleCode;
      StrokeRecord = strokeRecord;
      PlayPointsRecord = playPointsRecord;
    }

    /// <summary>
    /// Highest course code treated as available: IsRestrictedHole rejects holes from any later
    /// course, and IsEndOfHole looks up the final holes of this course. At the default 0, every
    /// hole whose course code is above 0 counts as restricted.
    /// </summary>
    public static int lastCourseId = 0;

    /// <summary>
    /// Stays -1 until a setup method assigns a cup position from stage data, a resume record or an
    /// opponent's play record.
    /// </summary>
    private int greenType = -1;
    public int GreenType
    {
      get { return greenType; }
      set { greenType = value; }
    }

    public float WindAngle { get; set; }
    public float WindVelocity { get; set; }

    /// <summary>
    /// リプレイ対戦ID
    /// </summary>
    public int ReplayBattleId { get; set; }

    public int ParentBattleId { get; set; }

    /// <summary>
    /// リプレイ対戦ユーザー(肉穴)プレイレコード
    /// </summary>
    public HolePlayRecordInfo PlayRecordInfo { get; set; }

    /// <summary>
    /// ホールセットコード
    /// </summary>
    public int HoleSetCode { get; set; }

    /// <summary>
    /// 現在のホールセットのインデックス
    /// </summary>
    public int CurrentHoleSetIndex { get; set; }

    /// <summary>
    /// 名誉賞獲得者のキャラクターID
    /// </summary>
    public int HonorCharacterId { get; set; }

    /// <summary>
    /// プレイヤースコア
    /// </summary>
    public int PlayerTotalScore { get; set; }

    /// <summary>
    /// 相手スコア
    /// </summary>
    public int EnemyTotalScore { get; set; }

    /// <summary>
    /// トライアルイベントコード
    /// </summary>
    public int TrialEventCode { get; private set; }

    /// <summary>
    /// トライアルイベント
    /// </summary>
    public bool IsTrialEvent
    {
      // A code of zero or below means a normal trial stage; ConfirmTrialStage and StartTrialStage
      // choose between the event and normal API calls from this.
      get { return 0 < TrialEventCode; }
    }

    /// <summary>
    /// トライアルステージ番号
    /// </summary>
    public int TrialStageNumber { get; private set; }

    /// <summary>
    /// トライアルステージ記録情報
    /// </summary>
    public CharacterTrialStageLogInfo TrialStageLogInfo { get; set; }

    /// <summary>
    /// Set by SetNightmareStageHole or ResumeNightmareStageHole; GetHoleData reads through it in
    /// nightmare mode, so it has to be set before that.
    /// </summary>
    public NIGHTMARE_STAGE_HOLE_DATA NightmareStageHoleData { get; set; }

    /// <summary>
    /// Must be assigned before any nightmare method runs, since they read its hole records and
    /// totals and write result fields back into it.
    /// </summary>
    public NightmareStageResultData NightmareStageResultData { get; set; }

    public HOLE_SET_DATA GetHoleSetData()
    {
      return MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode);
    }

    public HOLE_DATA GetHoleData()
    {
      // ナイトメアの場合はホール情報が他のテーブルにあるので
      if (global::Eagle.GameMode.IsNightmare) {
          return NightmareStageHoleData.GetHoleData();
      }

      return MasterDataManager.Instance.Get<HoleTable>().Get(MasterHoleCode);
    }

    /// <summary>
    /// Always reads the regular hole table by MasterHoleCode, even in nightmare mode, unlike
    /// GetHoleData.
    /// </summary>
    public HOLE_DATA GetProfileHoleData()
    {
      return MasterDataManager.Instance.Get<HoleTable>().Get(MasterHoleCode);
    }

    public TRIAL_STAGE_DATA GetTrialStage()
    {
      return TrialStageTable.GetStageData(TrialStageNumber, TrialEventCode);
    }

    /// <summary>
    /// The event and stage number are stored first because GetTrialStage looks them up. The stage
    /// data then sets the hole code and a random cup position and wind, so calling this again rolls
    /// new values.
    /// </summary>
    public void SetTrialStage(int eventCode, int stageNumber)
    {
      TrialEventCode = eventCode;
      TrialStageNumber = stageNumber;

      var stageData = GetTrialStage();
      MasterHoleCode = stageData.master_hole_code;
      GreenType = stageData.GetRandomCupPosition();
      WindAngle = stageData.GetRandomWindAngle();
      WindVelocity = stageData.GetRandomWindVelocity();
    }

    /// <summary>
    /// Rolls cup position and wind for the stage hole, then saves them with the hole number into
    /// resume data. ResumeNightmareStageHole can then restore the same conditions instead of
    /// rolling again.
    /// </summary>
    public void SetNightmareStageHole(int stageCode, int holeNumber)
    {
      var stageHoleData = NightmareStageHoleTable.GetStageHoleData(stageCode, holeNumber);

      NightmareStageHoleData = stageHoleData;
      GreenType = stageHoleData.GetRandomCupPosition();
      WindAngle = stageHoleData.GetRandomWindAngle();
      WindVelocity = stageHoleData.GetRandomWindVelocity();

      NightmareResumeData.SaveStageRecords(NightmareStageResultData, holeNumber, GreenType, WindAngle, WindVelocity);
    }

    /// <summary>
    /// Counterpart of SetNightmareStageHole: it loads saved records into NightmareStageResultData
    /// and rebuilds the hole from the stored hole number, cup position and wind. The stored wind
    /// values need a float cast.
    /// </summary>
    public void ResumeNightmareStageHole(int stageCode)
    {
      NightmareResumeData.LoadStageRecords(NightmareStageResultData);
      var n = NightmareResumeData.GetStageRecordData();
      var stageData = NightmareStageHoleTable.GetStageHoleData(stageCode, n.holeNumber);

      NightmareStageHoleData = stageData;
      GreenType = n.greenType;
      WindAngle = (float)n.windAngle;
      WindVelocity = (float)n.windVelocity;
    }

    /// <summary>
    /// Stores the hole result and marks the stage finished when this was its last hole, and only
    /// then checks the event. If the current event is missing or hidden, a dialog sends the player
    /// to the main menu and next is never called. Otherwise a hole that is not the last runs next
    /// at once, and the last hole goes through FinishNightmareStage, which runs next after the
    /// server accepts the totals.
    /// </summary>
    public void FinishNightmareHole(HoleRecord holeRecord, System.Action next)
    {
      SetNightmareHoleResult(holeRecord);
      NightmareStageResultData.isStageFinished = NightmareStageHoleData.IsLastHole;

      var currentEvent = NightmareEventTable.CurrentEvent;
      if (currentEvent == null || !currentEvent.IsVisible) {
        YesNoDialogPanel.Open(
          TextManager.GetString("NIGHTMARE_EVENT_CLOSED_TITLE"),
          TextManager.GetString("NIGHTMARE_EVENT_CLOSED_MESSAGE"),
          () => { SceneSelector.LoadMainMenu(); });

        return;
      }

      if (!NightmareStageHoleData.IsLastHole) {
        if (next != null) {
          next();
        }

        return;
      }

      FinishNightmareStage(next);
    }

    public void SetNightmareHoleResult(HoleRecord holeRecord)
    {
      // Replaces the record that has the same hole number. FindIndex returns -1 when none matches,
      // and the assignment then throws ArgumentOutOfRangeException, so every hole needs an
      // existing record.
      var index = NightmareStageResultData.holeRecords.FindIndex(r => r.GetHoleNumber() == holeRecord.GetHoleNumber());
      NightmareStageResultData.holeRecords[index] = holeRecord;
    }

    /// <summary>
    /// Rolls wind from the current hole's data. GetHoleData follows nightmare mode, so the source
    /// table depends on the game mode; ConfirmHole calls this on the server's returned hole info
    /// before loading the course.
    /// </summary>
    public void InitWind()
    {
      // ホールパーテーブルから、そのキャラクターのホールID、パー数から風情報を取得
      var holeData = GetHoleData();
      WindAngle = holeData.GetRandomWindAngle();
      WindVelocity = holeData.GetRandomWindVelocity();
    }

    /// <summary>
    /// Key for the session key in the shared object store. StartHole and StartTrialStage unregister
    /// it before their request, the start calls register the new key on success, and
    /// FinishNightmareStage reads it back.
    /// </summary>
    public static readonly string sharedKeySession = "SinglePlayGolfCourseSessionKey";

    public List<HOLE_DATA> GetHoleList()
    {
      var results = new List<HOLE_DATA>();
      var holeTable = MasterDataManager.Instance.Get<HoleTable>();
      var holeSet = MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode);
      if (holeSet != null)
      {
        // Zero entries in master_hole_code are skipped, so a set of {101, 102, 0, 0} yields two
        // holes; whatever the table returns for each code is added as is.
        var codes = holeSet.master_hole_code.FindAll(x => x != 0);
        foreach (var code in codes)
        {
          var hole = holeTable.Get(code);
          results.Add(hole);
        }
      }
      return results;
    }

    public SortedList<int, HOLE_DATA> GetCourseHoleList()
    {
      var holeTable = MasterDataManager.Instance.Get<HoleTable>();
      return holeTable.GetHolesInCourse(MasterHoleCode);
    }

    public int GetHoleCount()
    {
      var holeSet = MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode);
      if (holeSet == null)
      {
        return 0;
      }

      // Counts the same way as GetHoleList and ignores zero codes; a hole set that is not found
      // gives 0.
      var codes = holeSet.master_hole_code.FindAll(x => x != 0);
      return codes.Count;
    }

    public int? GetNextHoleCode()
    {
      var holeSet = MasterDataManager.Instance.Get<HoleSetTable>().Get(HoleSetCode);
      if (holeSet == null)
      {
        return null;
      }

      // Null when the hole set is not found; otherwise the set works out the next code from
      // CurrentHoleSetIndex.
      return holeSet.GetNextHoleCode(CurrentHoleSetIndex);
    }

    public static List<CharacterHoleInfo> GetUnlockedHoleInfoList()
    {
      // Reads the list shared under Hole.sharedKeyUnlockHoleList. The LINQ query builds a new
      // list, so changes to the result's membership do not reach the shared list, but the element
      // objects are the same instances.
      List<CharacterHoleInfo> results = global::Eagle.SharedObjectManager.Get(Hole.sharedKeyUnlockHoleList) as List<CharacterHoleInfo>;
      results = (from hole in results
          where !IsRestrictedHole(hole.MasterHoleCode)
          select hole).ToList();

      return results;
    }

    public static CharacterHoleInfo GetUnlockedHoleInfo(int holeId)
    {
      return GetUnlockedHoleInfoList().FirstOrDefault(hole => hole.MasterHoleCode == holeId);
    }

    public static List<int> GetUnlockedCourseCodes()
    {
      // One entry per course that has an unlocked, unrestricted hole; several holes in the same
      // course collapse into one code.
      return GetUnlockedHoleInfoList().Select(hole => hole.GetHoleData().master_course_code).Distinct().ToList();
    }

    public static List<int> GetUnlockedHoleCodes()
    {
      return GetUnlockedHoleInfoList().Select(hole => hole.MasterHoleCode).Distinct().ToList();
    }

    /// <summary>
    /// Adds straight to the shared list, so every later GetUnlockedHoleInfoList call sees the
    /// entry. Restricted holes and codes already present are ignored, so the first info added for a
    /// hole is the one kept.
    /// </summary>
    public static void AddUnlockedHoleInfo(CharacterHoleInfo info)
    {
      if (IsRestrictedHole(info.MasterHoleCode))
        return;

      var holes = global::Eagle.SharedObjectManager.Get(Hole.sharedKeyUnlockHoleList) as List<CharacterHoleInfo>;
      if (holes.Exists(hole => hole.MasterHoleCode == info.MasterHoleCode))
      {
        return;
      }

      holes.Add(info);
    }

    /// <summary>
    /// Each new entry carries the current character's id and no stroke or point records. The NPC
    /// window is told of every id, including those AddUnlockedHoleInfo ignored as restricted or
    /// duplicate.
    /// </summary>
    public static void AddUnlockedHoleIds(List<int> unlockedHoleIds)
    {
      foreach (var holeId in unlockedHoleIds)
      {
        var characterId = WebAPIManager.GetInstance().CharacterInfo.Id;
        AddUnlockedHoleInfo(new CharacterHoleInfo(characterId, holeId, null, null));
        UnlockedHoleNPCWindow.AddUnlockedHoleId(holeId);
      }
    }

    public static void AddUnlockedHoleIds(List<int?> unlockedHoleIds)
    {
      // Drops null ids before delegating, so [3, null, 5] becomes [3, 5].
      AddUnlockedHoleIds(unlockedHoleIds.Where(id => id.HasValue).Select(id => id.Value).ToList());
    }

    /// <summary>
    /// A hole is restricted when its course code is above lastCourseId. With lastCourseId 4, a hole
    /// in course 5 is restricted and a hole in course 4 is not.
    /// </summary>
    public static bool IsRestrictedHole(int holeId)
    {
      var data = MasterDataManager.Instance.Get<HoleTable>().Get(holeId);
      var courseCode = data.master_course_code;
      return courseCode > lastCourseId;
    }

    public static bool IsHardModeUnlocked()
    {
      var unlockedInfoList = GetUnlockedHoleInfoList();
      // Hard mode counts as unlocked once any unlocked, unrestricted hole is a hard hole.
      return unlockedInfoList.Exists(info => info.GetHoleData().IsHard());
    }

    /// <summary>
    /// Takes the last normal hole and the last hard hole of course lastCourseId in table order and
    /// compares the id with both. Last throws InvalidOperationException if that course has no
    /// normal hole or no hard hole.
    /// </summary>
    public static bool IsEndOfHole(int holeId)
    {
      var lastCourseHoleDataList = MasterDataManager.Instance.Get<HoleTable>().All().Where(hole => hole.master_course_code == lastCourseId);
      var lastHoleNormal = lastCourseHoleDataList.Last(hole => hole.IsNormal());
      var lastHoleHard = lastCourseHoleDataList.Last(hole => hole.IsHard());
      return holeId == lastHoleNormal.code || holeId == lastHoleHard.code;
    }

    #region isClear
    public bool IsClear()
    {
      // A hole is cleared when a stroke record exists and is at or under par: 4 strokes on a par 4
      // clears, 5 does not.
      return StrokeRecord != null && StrokeRecord.Value <= GetHoleData().par;
    }
    #endregion

    public bool IsEnemyDataPresent()
    {
      // A null PlayRecordInfo and a record whose Id is 0 both count as no opponent.
      return PlayRecordInfo != null && PlayRecordInfo.Id != 0;
    }

    public int GetEnemyScore()
    {
      // The opponent's final shot number minus par, so 3 shots on a par 4 gives -1; returns 0
      // without opponent data. Last throws if ShotRecords is empty.
      return IsEnemyDataPresent() ? PlayRecordInfo.ShotRecords.Last().ShotNumber - GetHoleData().par : 0;
    }

    /// <summary>
    /// Starts from the current honor holder's score and gives honor to any player with a strictly
    /// lower score, so ties keep the holder. Replay players use their replay score, and every live
    /// player uses playerScore. With the holder at 2 and others at 1 and -1, honor ends with the -1
    /// player; if the holder is not in playerList, nothing changes.
    /// </summary>
    public void UpdateHonorCharacterId(List<GolfPlayer> playerList, int playerScore)
    {
      var enemyPlayer = playerList.Find(p => p.CharacterInfo.Id == HonorCharacterId);
      if (enemyPlayer == null)
      {
        return;
      }

      var enemyScore = enemyPlayer.IsReplay ? enemyPlayer.ReplayData.GetScore() : playerScore;
      foreach (var player in playerList)
      {
        var score = player.IsReplay ? player.ReplayData.GetScore() : playerScore;
        if (score < enemyScore)
        {
          HonorCharacterId = player.CharacterInfo.Id;
          enemyScore = score;
        }
      }
    }

    public string GetHoleSetDescription()
    {
      var holeSetTable = MasterDataManager.Instance.Get<HoleSetTable>();
      var data = holeSetTable.Get(HoleSetCode);
      var holeList = data.HoleListText();
      return string.Format("{0}\n{1}", data.set_name, holeList);
    }
    #region ScoreSpriteName

    /// <summary>
    /// Keys are strokes relative to par, from -5 to +3.
    /// </summary>
    private static readonly Dictionary<int, string> scoreSpriteNames = new Dictionary<int, string>
    {
        {-5, "Score Phoenix"},
        {-4, "Score Condor"},
        {-3, "Score Albatross"},
        {-2, "Score Eagle"},
        {-1, "Score Birdie"},
        {0, "Score Par"},
        {1, "Score Bogey"},
        {2, "Score Doublebogey"},
        {3, "Score Triplebogey"}
    };

    /// <summary>
    /// One stroke always maps to the hole-in-one sprite, whatever the par. Otherwise strokes minus
    /// par picks the name: 3 strokes on a par 5 gives -2, "Score Eagle". A difference outside
    /// -5..3, such as 8 strokes on a par 4, makes TryGetValue set ret to null, so null is returned
    /// rather than the empty string.
    /// </summary>
    public static string GetScoreSpriteName(int strokeCount, int holePar)
    {
      if (strokeCount == 1)
      {
        return "Score Hole in one";
      }
      else
      {
        string ret = string.Empty;
        int strokeDiff = strokeCount - holePar;
        scoreSpriteNames.TryGetValue(strokeDiff, out ret);

        return ret;
      }
    }

    #endregion ScoreSpriteName

    #region カスタムAPIに対応した個人プレイ用メソッド
    /// <summary>
    /// 個人プレイのストローク状態保存
    /// </summary>
    public void ConfirmHole()
    {
      ConfirmHole(GetHoleData());
    }
    /// <summary>
    /// Asks the server to confirm the hole; on success the returned hole info gets fresh wind and
    /// the single-play course loads with it. The lambda after the task calls ConfirmHole again with
    /// the same data; when it runs is decided inside StartTask.
    /// </summary>
    public static void ConfirmHole(HOLE_DATA data)
    {
      var manager = WebAPIManager.GetInstance();
      manager.WebAPI.StartTask(manager.WebAPI.Interface.ConfirmHoleAsync(manager.CharacterInfo.Id, data.code)
        .OnComplete(t =>
        {
          if (t.IsCompleted)
          {
            var info = t.Result.CharacterHoleInfo;
            info.InitWind();
            global::Eagle.SceneSelector.LoadSinglePlayGolfCourse(info);
          }
        }),
        () => { ConfirmHole(data); }, true);
    }

    /// <summary>
    /// 個人プレイのスタミナ消費
    /// </summary>
    public void StartHole(System.Action onFinished)
    {
      StartHole(GetHoleData(), onFinished);
    }
    public static void StartHole(HOLE_DATA data, System.Action onFinished)
    {
      // The old session key is removed before the request, so after a failed call no key from an
      // earlier play remains.
      SharedObjectManager.Unregister(sharedKeySession);

      var manager = WebAPIManager.GetInstance();
      manager.WebAPI.StartTask(manager.WebAPI.Interface.StartHoleAsync(manager.CharacterInfo.Id, data.code)
        .OnComplete(t =>
        {
          if (t.IsCompleted)
          {
            // Stamina is deducted locally by the hole's cost only after the server accepts the
            // start. Then the new session key is stored and a challenger check runs before
            // onFinished.
            manager.CharacterInfo.UseStamina(data.stamina_cost);
            SharedObjectManager.Register(sharedKeySession, t.Result.SessionKey);
            ChallengerEncount.Instance.CheckEncount(ChallengerEncount.EncountCheckType.SingleBattle, null);

            if (onFinished != null)
            {
              onFinished();
            }
          }
        }),
        () => { StartHole(data, onFinished); }, true);
    }

    /// <summary>
    /// リプレイ対戦のスタミナ消費
    ///  全ホールで同じARのため1回だけ呼ぶ
    /// </summary>
    public void DecideReplayBattleHole(System.Action onFinished)
    {
      // Only runs onFinished on success; no stamina is deducted locally here.
      var manager = WebAPIManager.GetInstance();
      manager.WebAPI.StartTask(
        manager.WebAPI.Interface.DecideReplayBattleHoleAsync(
          manager.UserInfo.SelectedCharacterId, ReplayBattleId, MasterHoleCode)
          .OnComplete(t =>
          {
            if (t.IsCompleted)
            {
              if (onFinished != null)
              {
                onFinished();
              }
            }
          }),
        () => { DecideReplayBattleHole(onFinished); }, true);
    }

    public void StartReplayBattle()
    {
      var manager = WebAPIManager.GetInstance();
      manager.WebAPI.StartTask(manager.WebAPI.Interface.StartReplayBattleHoleAsync(manager.UserInfo.SelectedCharacterId, ReplayBattleId, MasterHoleCode)
        .OnComplete(t =>
        {
          if (t.IsCompleted)
          {
            // Stamina for the whole hole set is taken, and HoleResultInfo cleared, only on the
            // first hole (index 0); later holes in the set skip both.
            if (CurrentHoleSetIndex == 0)
            {
              manager.CharacterInfo.UseStamina(GetHoleSetData().stamina_cost);
              HoleResultInfo.Clear();
            }

            // Cup position and wind come from the opponent's recorded play, so this hole is played
            // under that opponent's conditions.
            PlayRecordInfo = t.Result.HolePlayRecordInfo;
            GreenType = PlayRecordInfo.CupPosition;
            WindAngle = (float)PlayRecordInfo.WindDirection;
            WindVelocity = (float)PlayRecordInfo.WindForce;

            SceneSelector.LoadReplayBattleGolfCourse(this);
          }
        }),
        () => { StartReplayBattle(); }, true);
    }

    /// <summary>
    /// Event and normal stages use different confirm calls but the same follow-up. With opponent
    /// data, this instance is registered in the shared store and replay matching loads with
    /// argument 2; otherwise the trial course loads with this instance.
    /// </summary>
    public void ConfirmTrialStage()
    {
      var manager = WebAPIManager.GetInstance();
      var api = manager.WebAPI;
      if (IsTrialEvent) {
        // イベント用トライアルステージ
        api.StartTask(
          api.Interface.ConfirmTrialEventStageAsync(manager.CharacterInfo.Id, TrialEventCode, TrialStageNumber)
            .OnComplete(result => {
              if (result.IsCompleted) {
                if (IsEnemyDataPresent()) {
                  // リプレイ対戦
                  SharedObjectManager.Register(this);
                  SceneSelector.LoadReplayBattleMatching(2);
                } else {
                  SceneSelector.LoadTrialStageGolfCourse(this);
                }
              }
            }),
          () => { ConfirmTrialStage(); },
          true);
      }
      else {
        // 通常トライアルステージ
        api.StartTask(
          api.Interface.ConfirmTrialStageAsync(manager.CharacterInfo.Id, TrialStageNumber)
            .OnComplete(result => {
              if (result.IsCompleted) {
                if (IsEnemyDataPresent()) {
                  // リプレイ対戦
                  SharedObjectManager.Register(this);
                  SceneSelector.LoadReplayBattleMatching(2);
                } else {
                  SceneSelector.LoadTrialStageGolfCourse(this);
                }
              }
            }),
          () => { ConfirmTrialStage(); },
          true);
      }
    }

    /// <summary>
    /// トライアルステージのスタミナ消費
    /// </summary>
    public void StartTrialStage(System.Action onFinished)
    {
      SharedObjectManager.Unregister(sharedKeySession);

      var manager = WebAPIManager.GetInstance();
      var api = manager.WebAPI;
      // The stamina cost is read before the request, from the event and stage stored by
      // SetTrialStage, and deducted only on success.
      var stageData = GetTrialStage();
      if (IsTrialEvent) {
        // イベント用トライアルステージ
        api.StartTask(
          api.Interface.StartTrialEventStageAsync(manager.CharacterInfo.Id, TrialEventCode, TrialStageNumber).OnComplete(result => {
            if (result.IsCompleted) {
              manager.CharacterInfo.UseStamina(stageData.stamina_cost);
              SharedObjectManager.Register(sharedKeySession, result.Result.SessionKey);
              if (onFinished != null) {
                  onFinished();
              }
            }
          }),
          () => { StartTrialStage(onFinished); },
          true);
      }
      else {
        // 通常トライアルステージ
        api.StartTask(
          api.Interface.StartTrialStageAsync(manager.CharacterInfo.Id, TrialStageNumber).OnComplete(result => {
            if (result.IsCompleted) {
              manager.CharacterInfo.UseStamina(stageData.stamina_cost);
              SharedObjectManager.Register(sharedKeySession, result.Result.SessionKey);
              if (onFinished != null) {
                  onFinished();
              }
            }
          }),
          () => { StartTrialStage(onFinished); },
          true);
      }
    }

    /// <summary>
    /// Sends the caller's session key and stores the key from the response under sharedKeySession
    /// in its place; no stamina is deducted here.
    /// </summary>
    public void StartNightmareStage(int stageCode, string sessionKey, System.Action onFinished)
    {
      var manager = WebAPIManager.GetInstance();
      var api = manager.WebAPI;
      api.StartTask(
        api.Interface.StartNightmareStageAsync(manager.CharacterInfo.Id, stageCode, sessionKey).OnComplete(result => {
          if (result.IsCompleted) {
            SharedObjectManager.Register(sharedKeySession, result.Result.SessionKey);
            if (onFinished != null) {
              onFinished();
            }
          }
        }),
        () => { StartNightmareStage(stageCode, sessionKey, onFinished); },
        true);
    }

    public void FinishNightmareStage(System.Action onFinished)
    {
      var manager = WebAPIManager.GetInstance();
      var api = manager.WebAPI;
      // The as-cast yields null if the stored object is not a string.
      var sessionKey = SharedObjectManager.Get(sharedKeySession) as string;
      var strokeCount = NightmareStageResultData.TotalStrokeCount;
      var playPoints = NightmareStageResultData.TotalPlayPoints;
      var holeRecords = NightmareStageResultData.ExportHoleScoreRecords();
      api.StartTask(
        api.Interface.FinishNightmareStageAsync(manager.CharacterInfo.Id, sessionKey, strokeCount, playPoints, holeRecords).OnComplete(result => {
          if (result.IsCompleted) {
            // On success, the user info is replaced with the response's, and rewardStrokeCount
            // keeps the total that was sent.
            WebAPIManager.GetInstance().UserInfo = result.Result.UserInfo;
            NightmareStageResultData.rewardStrokeCount = strokeCount;
            // Only a positive best stroke count overwrites the stored best, so a missing or zero
            // value keeps the previous one; a missing initial-reward flag counts as false.
            if (result.Result.BestStrokeCount != null && 0 < result.Result.BestStrokeCount) {
                NightmareStageResultData.bestStrokeCount = result.Result.BestStrokeCount;
            }
            NightmareStageResultData.initialReward = result.Result.InitialReward ?? false;
            if (onFinished != null) {
              onFinished();
            }
          }
        }),
        () => { FinishNightmareStage(onFinished); },
        true);
    }
    #endregion

    public int CharacterId { get; set; }

    public int MasterHoleCode { get; set; }

    public int? StrokeRecord { get; set; }

    public int? PlayPointsRecord { get; set; }

    /// <summary>
    /// Builds a JSON object by hand with the four record fields in a fixed order and writes empty
    /// records as null, for example
    /// {"characterId":7,"masterHoleCode":101,"strokeRecord":null,"playPointsRecord":null}. Wind,
    /// cup position and battle fields are left out.
    /// </summary>
    public override string ToString()
    {
      var fields = new string[]
      {
        "\"characterId\":" + CharacterId.ToString(),
        "\"masterHoleCode\":" + MasterHoleCode.ToString(),
        "\"strokeRecord\":" + (StrokeRecord.HasValue ? StrokeRecord.ToString() : "null"),
        "\"playPointsRecord\":" + (PlayPointsRecord.HasValue ? PlayPointsRecord.ToString() : "null")
      };
      return "{" + string.Join(",", fields) + "}";
    }

    /// <summary>
    /// Returns null for null input. A missing characterId or masterHoleCode key leaves that field
    /// at 0, and a missing record key sets that record to null.
    /// </summary>
    public static CharacterHoleInfo Create(LitJson.JsonData jsonData)
    {
      if (jsonData == null)
      {
        return null;
      }

      var info = new CharacterHoleInfo();

      LitJson.JsonData characterId;
      if (jsonData.TryGetValue("characterId", out characterId))
      {
        info.CharacterId = (int)characterId;
      }

      LitJson.JsonData masterHoleCode;
      if (jsonData.TryGetValue("masterHoleCode", out masterHoleCode))
      {
        info.MasterHoleCode = (int)masterHoleCode;
      }

      LitJson.JsonData strokeRecord;
      if (jsonData.TryGetValue("strokeRecord", out strokeRecord))
      {
        info.StrokeRecord = (int?)strokeRecord;
      }
      else
      {
        info.StrokeRecord = null;
      }

      LitJson.JsonData playPointsRecord;
      if (jsonData.TryGetValue("playPointsRecord", out playPointsRecord))
      {
        info.PlayPointsRecord = (int?)playPointsRecord;
      }
      else
      {
        info.PlayPointsRecord = null;
      }

      return info;
    }

    public static List<CharacterHoleInfo> CreateList(LitJson.JsonData jsonData)
    {
      if (jsonData == null)
      {
        return null;
      }

      var results = new List<CharacterHoleInfo>();
      // Each array element goes through Create in order.
      for (int i = 0; i < jsonData.Count; i++)
      {
        results.Add(Create(jsonData[i]));
      }
      return results;
    }

    /// <summary>
    /// Parse and ParseList read the string with LitJson and pass the result on, so the defaults of
    /// Create and CreateList apply.
    /// </summary>
    public static CharacterHoleInfo Parse(string json)
    {
      return Create(LitJson.JsonMapper.ToObject(json));
    }

    public static List<CharacterHoleInfo> ParseList(string json)
    {
      return CreateList(LitJson.JsonMapper.ToObject(json));
    }
  }
}
