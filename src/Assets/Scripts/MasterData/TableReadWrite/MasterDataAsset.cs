/*
 * Keeps the rows of every master-data table as serialized lists inside one Unity asset, so the
 * rows can be stored with the asset and rebuilt into table objects later. Each Read method builds
 * a table that loads itself through LoadFromField, copies its rows out with All, and stores them
 * in the matching private list. Each Get method builds a fresh table from that stored list through
 * LoadFromList. A Read method has to run before a Get call for that table's list to hold freshly
 * loaded rows; otherwise Get works from whatever the asset last stored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// As a ScriptableObject, its serialized fields live in an asset rather than in a scene object. The
/// class has no constructor logic, so each list holds only what a Read call assigned or what the
/// asset had stored.
/// </summary>
public class MasterDataAsset : ScriptableObject {

    /// <summary>
    /// Unity restores each serialized list by field name, so renaming any of these fields drops its
    /// stored rows unless the old name is mapped with FormerlySerializedAs. Within this class, each
    /// list is assigned only by its Read method and passed on only by its Get method.
    /// </summary>
    [SerializeField]
    private List<COURSE_DATA> courseDataList;

    [SerializeField]
    private List<EVENT_DATA> eventDataList;

    [SerializeField]
    private List<EVENT_REWARD_DATA> eventRewardDataList;

    [SerializeField]
    private List<GACHA_DATA> gachaDataList;

    [SerializeField]
    private List<GACHA_LINEUP_DATA> gachaLineupDataList;

    [SerializeField]
    private List<GACHA_DRAW_TYPE_DATA> gachaDrawTypeDataList;

    [SerializeField]
    private List<HOLE_DATA> holeDataList;

    [SerializeField]
    private List<HOLE_SET_DATA> holeSetDataList;

    [SerializeField]
    private List<ITEM_DATA> itemDataList;

    [SerializeField]
    private List<ITEM_SERIES_DATA> itemSeriesDataList;

    [SerializeField]
    private List<LEVEL_DATA> levelDataList;

    [SerializeField]
    private List<MERGE_LEVELUP_DATA> mergeLevelupDataList;

    /// <summary>
    /// This name has no Data part. ReadMergeParameterUpgradeTable and GetMergeParameterUpgradeTable
    /// both use this exact name, so a rename has to change both methods and also loses the stored
    /// rows.
    /// </summary>
    [SerializeField]
    private List<MERGE_PARAMETER_UPGRADE_DATA> mergeParameterUpgradeList;

    [SerializeField]
    private List<MERGE_CONSTANT_DATA> mergeConstantDataList;

    [SerializeField]
    private List<NPC_WINDOW_DATA> npcWindowDataList;

    [SerializeField]
    private List<PARAMETER_ENCHANT_DATA> parameterEnchantDataList;

    [SerializeField]
    private List<PARAMETER_ENCHANT_RANDOM_SEED_DATA> parameterEnchantRandomSeedDataList;

    [SerializeField]
    private List<SCENARIO_DATA> scenarioDataList;

    [SerializeField]
    private List<SHOT_CURVE_DATA> shotCurveDataList;

    [SerializeField]
    private List<SKILL_DATA> skillDataList;

    [SerializeField]
    private List<ITEM_LINEUP_DATA> itemLineupDataList;

    [SerializeField]
    private List<PLAYER_RANK_DATA> playerRankDataList;

    [SerializeField]
    private List<LOGIN_MESSAGE_DATA> loginMessageDataList;

    [SerializeField]
    private List<PLAY_POINT_DATA> playPointDataList;

    [SerializeField]
    private List<PLAYER_PARAMETER_PLAY_POINT_DATA> playerParameterPlayPointDataList;

    [SerializeField]
    private List<COURSE_EFFECT_DATA> courseEffectDataList;

    [SerializeField]
    private List<PLAYER_PARAMETER_EFFECT_DATA> playerParameterEffectDataList;

    [SerializeField]
    private List<REWARD_DATA> rewardDataList;

    [SerializeField]
    private List<INFORMATION_BANNER_DATA> informationBannerDataList;

    [SerializeField]
    private List<DEFAULT_CHARACTER_NAME_DATA> defaultCharacterNameDataList;

    /// <summary>
    /// ReadTradeShopLineupTable fills this list and GetTradeShopLineupTable reads it under this
    /// exact name. Like mergeParameterUpgradeList, the name has no Data part, which is worth
    /// checking when copying the pattern.
    /// </summary>
    [SerializeField]
    private List<TRADE_SHOP_LINEUP_DATA> tradeShopLineupList;

    [SerializeField]
    private List<TEAM_EVENT_DATA> teamEventDataList;

    [SerializeField]
    private List<TEAM_EVENT_REWARD_DATA> teamEventRewardDataList;

    [SerializeField]
    private List<APP_REWARD_DATA> appRewardDataList;

    [SerializeField]
    private List<RANKING_REWARD_DATA> rankingRewardDataList;

    [SerializeField]
    private List<TRIAL_STAGE_DATA> trialStageDataList;

    [SerializeField]
    private List<TRIAL_STAGE_SCENARIO_DATA> trialStageScenarioDataList;

    [SerializeField]
    private List<COURSE_GROUND_PARAM_DATA> courseGroundParamDataList;

    [SerializeField]
    private List<ITEM_EFFECT_DATA> itemEffectDataList;

    [SerializeField]
    private List<TRIAL_EVENT_DATA> trialEventDataList;

    [SerializeField]
    private List<TRIAL_EVENT_STAGE_DATA> trialEventStageDataList;

    [SerializeField]
    private List<TRIAL_EVENT_STAGE_SCENARIO_DATA> trialEventStageScenarioDataList;

    [SerializeField]
    private List<NIGHTMARE_EVENT_DATA> nightmareEventDataList;

    [SerializeField]
    private List<NIGHTMARE_STAGE_DATA> nightmareStageDataList;

    [SerializeField]
    private List<NIGHTMARE_STAGE_HOLE_DATA> nightmareStageHoleDataList;

    [SerializeField]
    private List<NIGHTMARE_REWARD_DATA> nightmareRewardDataList;

    /// <summary>
    /// ReadLoginBonusTable and GetLoginBonusTable both use this name as it stands, and the
    /// serialized rows in the asset are keyed by it.
    /// </summary>
    [SerializeField]
    private List<LOGIN_BONUS_DATA> loginbBonusDataList;

    /// <summary>
    /// Adding a new table takes three parts that must agree: a list field here, a Read method that
    /// assigns it, and a Get method that passes the same field with the same row type.
    /// </summary>
    [SerializeField]
    private List<REPLAY_BATTLE_HOLESET_DATA> replayBattleHoleSetDataList;

    /// <summary>
    /// Builds a table of type T whose rows are R and lets it fill itself. The new() constraint
    /// allows the parameterless construction, and the DATA constraint limits R to the row base
    /// type. Callers keep only the rows returned by All, so the table object itself is dropped once
    /// the Read method finishes.
    /// </summary>
    private T ReadTable<T, R>() where T : TableBase<T, R>, new() where R : DATA
    {
        // A new instance is made on every call, so no table state carries over from one Read call
        // to the next.
        T table = new T();

        // Where LoadFromField takes its rows from is decided by the table class. This asset only
        // collects the result.
        table.LoadFromField();

        return table;
    }

    /// <summary>
    /// Counterpart to ReadTable. Instead of loading from the table's own source, it feeds a stored
    /// list into LoadFromList. The result therefore reflects whatever this asset last deserialized
    /// or a Read method last assigned.
    /// </summary>
    private T GetTable<T, R>(List<R> list) where T : TableBase<T, R>, new() where R : DATA
    {
        // Every Get call builds a separate table object. A caller that needs the same instance
        // twice must keep the one it gets, because a second call returns another.
        T table = new T();

        // The field's list is handed over as it stands. This method makes no check for an empty
        // list and adds no rows of its own.
        table.LoadFromList(list);

        return table;
    }

    /// <summary>
    /// Each Read method follows one pattern: build with ReadTable, take the rows with All, and
    /// overwrite the field. A second call therefore replaces the rows rather than appending to
    /// them. For example, running ReadCourseTable twice leaves courseDataList holding only the
    /// second call's rows.
    /// </summary>
    public void ReadCourseTable()
    {
        courseDataList = ReadTable<CourseTable, COURSE_DATA>().All();
    }

    public void ReadEventTable()
    {
        eventDataList = ReadTable<EventTable, EVENT_DATA>().All();
    }

    public void ReadEventRewardTable()
    {
        eventRewardDataList = ReadTable<EventRewardTable, EVENT_REWARD_DATA>().All();
    }

    public void ReadGachaTable()
    {
        gachaDataList = ReadTable<GachaTable, GACHA_DATA>().All();
    }

    public void ReadGachaLineupTable()
    {
        gachaLineupDataList = ReadTable<GachaLineupTable, GACHA_LINEUP_DATA>().All();
    }

    public void ReadGachaDrawTypeTable()
    {
        gachaDrawTypeDataList = ReadTable<GachaDrawTypeTable, GACHA_DRAW_TYPE_DATA>().All();
    }

    public void ReadHoleTable()
    {
        holeDataList = ReadTable<HoleTable, HOLE_DATA>().All();
    }

    public void ReadHoleSetTable()
    {
        holeSetDataList = ReadTable<HoleSetTable, HOLE_SET_DATA>().All();
    }

    public void ReadItemTable()
    {
        itemDataList = ReadTable<ItemTable, ITEM_DATA>().All();
    }

    public void ReadItemSeriesTable()
    {
        itemSeriesDataList = ReadTable<ItemSeriesTable, ITEM_SERIES_DATA>().All();
    }

    public void ReadLevelTable()
    {
        levelDataList = ReadTable<LevelTable, LEVEL_DATA>().All();
    }

    public void ReadMergeLevelupTable()
    {
        mergeLevelupDataList = ReadTable<MergeLevelupTable, MERGE_LEVELUP_DATA>().All();
    }

    /// <summary>
    /// Writes to mergeParameterUpgradeList, the field name without a Data part.
    /// GetMergeParameterUpgradeTable must keep reading that same field.
    /// </summary>
    public void ReadMergeParameterUpgradeTable()
    {
        mergeParameterUpgradeList = ReadTable<MergeParameterUpgradeTable, MERGE_PARAMETER_UPGRADE_DATA>().All();
    }

    public void ReadMergeConstantTable()
    {
        mergeConstantDataList = ReadTable<MergeConstantTable, MERGE_CONSTANT_DATA>().All();
    }

    public void ReadNPCWindowTable()
    {
        npcWindowDataList = ReadTable<NPCWindowTable, NPC_WINDOW_DATA>().All();
    }

    public void ReadParameterEnchantTable()
    {
        parameterEnchantDataList = ReadTable<ParameterEnchantTable, PARAMETER_ENCHANT_DATA>().All();
    }

    public void ReadParameterEnchantRandomSeedTable()
    {
        parameterEnchantRandomSeedDataList = ReadTable<ParameterEnchantRandomSeedTable, PARAMETER_ENCHANT_RANDOM_SEED_DATA>().All();
    }

    public void ReadScenarioTable()
    {
        scenarioDataList = ReadTable<ScenarioTable, SCENARIO_DATA>().All();
    }

    /// <summary>
    /// Fills shotCurveDataList, which GetShotCurveTable turns back into a ShotCurveTable. The
    /// shot-record code looks up that kind of table both by curve type and level and by code, so
    /// both lookups depend on these rows.
    /// </summary>
    public void ReadShotCurveTable()
    {
        shotCurveDataList = ReadTable<ShotCurveTable, SHOT_CURVE_DATA>().All();
    }

    public void ReadSkillTable()
    {
        skillDataList = ReadTable<SkillTable, SKILL_DATA>().All();
    }

    public void ReadItemLineupTable()
    {
        itemLineupDataList = ReadTable<ItemLineupTable, ITEM_LINEUP_DATA>().All();
    }

    public void ReadPlayerRankTable()
    {
        playerRankDataList = ReadTable<PlayerRankTable, PLAYER_RANK_DATA>().All();
    }

    public void ReadLoginMessageTable()
    {
        loginMessageDataList = ReadTable<LoginMessageTable, LOGIN_MESSAGE_DATA>().All();
    }

    public void ReadPlayPointTable()
    {
        playPointDataList = ReadTable<PlayPointTable, PLAY_POINT_DATA>().All();
    }

    public void ReadPlayerParameterPlayPointTable()
    {
        playerParameterPlayPointDataList = ReadTable<PlayerParameterPlayPointTable, PLAYER_PARAMETER_PLAY_POINT_DATA>().All();
    }

    public void ReadCourseEffectTable()
    {
        courseEffectDataList = ReadTable<CourseEffectTable, COURSE_EFFECT_DATA>().All();
    }

    public void ReadPlayerParameterEffectTable()
    {
        playerParameterEffectDataList = ReadTable<PlayerParameterEffectTable, PLAYER_PARAMETER_EFFECT_DATA>().All();
    }

    public void ReadRewardTable()
    {
        rewardDataList = ReadTable<RewardTable, REWARD_DATA>().All();
    }

    public void ReadInformationBannerTable()
    {
        informationBannerDataList = ReadTable<InformationBannerTable, INFORMATION_BANNER_DATA>().All();
    }

    public void ReadDefaultCharacterNameTable()
    {
        defaultCharacterNameDataList = ReadTable<DefaultCharacterNameTable, DEFAULT_CHARACTER_NAME_DATA>().All();
    }

    /// <summary>
    /// Assigns tradeShopLineupList, not a field ending in DataList. Keep it paired with
    /// GetTradeShopLineupTable if either method changes.
    /// </summary>
    public void ReadTradeShopLineupTable()
    {
        tradeShopLineupList = ReadTable<TradeShopLineupTable, TRADE_SHOP_LINEUP_DATA>().All();
    }

    public void ReadTeamEventTable()
    {
        teamEventDataList = ReadTable<TeamEventTable, TEAM_EVENT_DATA>().All();
    }

    public void ReadTeamEventRewardTable()
    {
        teamEventRewardDataList = ReadTable<TeamEventRewardTable, TEAM_EVENT_REWARD_DATA>().All();
    }

    public void ReadAppRewardTable()
    {
        appRewardDataList = ReadTable<AppRewardTable, APP_REWARD_DATA>().All();
    }

    public void ReadRankingRewardTable()
    {
        rankingRewardDataList = ReadTable<RankingRewardTable, RANKING_REWARD_DATA>().All();
    }

    public void ReadTrialStageTable()
    {
        trialStageDataList = ReadTable<TrialStageTable, TRIAL_STAGE_DATA>().All();
    }

    public void ReadTrialStageScenarioTable()
    {
        trialStageScenarioDataList = ReadTable<TrialStageScenarioTable, TRIAL_STAGE_SCENARIO_DATA>().All();
    }

    public void ReadCourseGroundParamTable()
    {
        courseGroundParamDataList = ReadTable<CourseGroundParamTable, COURSE_GROUND_PARAM_DATA>().All();
    }

    public void ReadItemEffectTable()
    {
        itemEffectDataList = ReadTable<ItemEffectTable, ITEM_EFFECT_DATA>().All();
    }

    public void ReadTrialEventTable()
    {
        trialEventDataList = ReadTable<TrialEventTable, TRIAL_EVENT_DATA>().All();
    }

    public void ReadTrialEventStageTable()
    {
        trialEventStageDataList = ReadTable<TrialEventStageTable, TRIAL_EVENT_STAGE_DATA>().All();
    }

    public void ReadTrialEventStageScenarioTable()
    {
        trialEventStageScenarioDataList = ReadTable<TrialEventStageScenarioTable, TRIAL_EVENT_STAGE_SCENARIO_DATA>().All();
    }

    /// <summary>
    /// The four nightmare Read methods share no state inside this class. Each one assigns only its
    /// own list, so they can run in any order relative to each other.
    /// </summary>
    public void ReadNightmareEventTable()
    {
        nightmareEventDataList = ReadTable<NightmareEventTable, NIGHTMARE_EVENT_DATA>().All();
    }

    public void ReadNightmareStageTable()
    {
        nightmareStageDataList = ReadTable<NightmareStageTable, NIGHTMARE_STAGE_DATA>().All();
    }

    public void ReadNightmareStageHoleTable()
    {
        nightmareStageHoleDataList = ReadTable<NightmareStageHoleTable, NIGHTMARE_STAGE_HOLE_DATA>().All();
    }

    public void ReadNightmareRewardTable()
    {
        nightmareRewardDataList = ReadTable<NightmareRewardTable, NIGHTMARE_REWARD_DATA>().All();
    }

    /// <summary>
    /// Assigns loginbBonusDataList under the exact name the serialized asset uses, matching
    /// GetLoginBonusTable.
    /// </summary>
    public void ReadLoginBonusTable()
    {
        loginbBonusDataList = ReadTable<LoginBonusTable, LOGIN_BONUS_DATA>().All();
    }

    /// <summary>
    /// A table with no Read method like this one would keep its list as the asset last stored it,
    /// because nothing else in this class assigns the field.
    /// </summary>
    public void ReadReplayBattleHoleSetTable()
    {
        replayBattleHoleSetDataList = ReadTable<ReplayBattleHoleSetTable, REPLAY_BATTLE_HOLESET_DATA>().All();
    }

    /// <summary>
    /// Each Get method passes its own field to GetTable. If the matching Read method has not run in
    /// this session, the table is built from whatever the field holds at that moment, such as the
    /// rows restored from the asset.
    /// </summary>
    public CourseTable GetCourseTable()
    {
        return GetTable<CourseTable, COURSE_DATA>(courseDataList);
    }

    public EventTable GetEventTable()
    {
        return GetTable<EventTable, EVENT_DATA>(eventDataList);
    }

    public EventRewardTable GetEventRewardTable()
    {
        return GetTable<EventRewardTable, EVENT_REWARD_DATA>(eventRewardDataList);
    }

    public GachaTable GetGachaTable()
    {
        return GetTable<GachaTable, GACHA_DATA>(gachaDataList);
    }

    public GachaLineupTable GetGachaLineupTable()
    {
        return GetTable<GachaLineupTable, GACHA_LINEUP_DATA>(gachaLineupDataList);
    }

    public GachaDrawTypeTable GetGachaDrawTypeTable()
    {
        return GetTable<GachaDrawTypeTable, GACHA_DRAW_TYPE_DATA>(gachaDrawTypeDataList);
    }

    public HoleTable GetHoleTable()
    {
        return GetTable<HoleTable, HOLE_DATA>(holeDataList);
    }

    public HoleSetTable GetHoleSetTable()
    {
        return GetTable<HoleSetTable, HOLE_SET_DATA>(holeSetDataList);
    }

    public ItemTable GetItemTable()
    {
        return GetTable<ItemTable, ITEM_DATA>(itemDataList);
    }

    public ItemSeriesTable GetItemSeriesTable()
    {
        return GetTable<ItemSeriesTable, ITEM_SERIES_DATA>(itemSeriesDataList);
    }

    public LevelTable GetLevelTable()
    {
        return GetTable<LevelTable, LEVEL_DATA>(levelDataList);
    }

    public MergeLevelupTable GetMergeLevelupTable()
    {
        return GetTable<MergeLevelupTable, MERGE_LEVELUP_DATA>(mergeLevelupDataList);
    }

    public MergeParameterUpgradeTable GetMergeParameterUpgradeTable()
    {
        // Reads mergeParameterUpgradeList, the same field that ReadMergeParameterUpgradeTable
        // writes. If the two names ever drift apart, this table is built from rows the Read method
        // never touches.
        return GetTable<MergeParameterUpgradeTable, MERGE_PARAMETER_UPGRADE_DATA>(mergeParameterUpgradeList);
    }

    public MergeConstantTable GetMergeConstantTable()
    {
        return GetTable<MergeConstantTable, MERGE_CONSTANT_DATA>(mergeConstantDataList);
    }

    public NPCWindowTable GetNPCWindowTable()
    {
        return GetTable<NPCWindowTable, NPC_WINDOW_DATA>(npcWindowDataList);
    }

    public ParameterEnchantTable GetParameterEnchantTable()
    {
        return GetTable<ParameterEnchantTable, PARAMETER_ENCHANT_DATA>(parameterEnchantDataList);
    }

    public ParameterEnchantRandomSeedTable GetParameterEnchantRandomSeedTable()
    {
        return GetTable<ParameterEnchantRandomSeedTable, PARAMETER_ENCHANT_RANDOM_SEED_DATA>(parameterEnchantRandomSeedDataList);
    }

    public ScenarioTable GetScenarioTable()
    {
        return GetTable<ScenarioTable, SCENARIO_DATA>(scenarioDataList);
    }

    public ShotCurveTable GetShotCurveTable()
    {
        // Returns a new ShotCurveTable over shotCurveDataList. Its contents match whichever came
        // last: the most recent ReadShotCurveTable call or the rows stored in the asset.
        return GetTable<ShotCurveTable, SHOT_CURVE_DATA>(shotCurveDataList);
    }

    public SkillTable GetSkillTable()
    {
        return GetTable<SkillTable, SKILL_DATA>(skillDataList);
    }

    public ItemLineupTable GetItemLineupTable()
    {
        return GetTable<ItemLineupTable, ITEM_LINEUP_DATA>(itemLineupDataList);
    }

    public PlayerRankTable GetPlayerRankTable()
    {
        return GetTable<PlayerRankTable, PLAYER_RANK_DATA>(playerRankDataList);
    }

    public LoginMessageTable GetLoginMessageTable()
    {
        return GetTable<LoginMessageTable, LOGIN_MESSAGE_DATA>(loginMessageDataList);
    }

    public PlayPointTable GetPlayPointTable()
    {
        return GetTable<PlayPointTable, PLAY_POINT_DATA>(playPointDataList);
    }

    public PlayerParameterPlayPointTable GetPlayerParameterPlayPointTable()
    {
        return GetTable<PlayerParameterPlayPointTable, PLAYER_PARAMETER_PLAY_POINT_DATA>(playerParameterPlayPointDataList);
    }

    public CourseEffectTable GetCourseEffectTable()
    {
        return GetTable<CourseEffectTable, COURSE_EFFECT_DATA>(courseEffectDataList);
    }

    public PlayerParameterEffectTable GetPlayerParameterEffectTable()
    {
        return GetTable<PlayerParameterEffectTable, PLAYER_PARAMETER_EFFECT_DATA>(playerParameterEffectDataList);
    }

    public RewardTable GetRewardTable()
    {
        return GetTable<RewardTable, REWARD_DATA>(rewardDataList);
    }

    public InformationBannerTable GetInformationBannerTable()
    {
        return GetTable<InformationBannerTable, INFORMATION_BANNER_DATA>(informationBannerDataList);
    }

    public DefaultCharacterNameTable GetDefaultCharacterNameTable()
    {
        return GetTable<DefaultCharacterNameTable, DEFAULT_CHARACTER_NAME_DATA>(defaultCharacterNameDataList);
    }

    public TradeShopLineupTable GetTradeShopLineupTable()
    {
        // Builds the table from tradeShopLineupList. Pointing this at a different field would
        // quietly return rows that ReadTradeShopLineupTable never fills.
        return GetTable<TradeShopLineupTable, TRADE_SHOP_LINEUP_DATA>(tradeShopLineupList);
    }

    public TeamEventTable GetTeamEventTable()
    {
        return GetTable<TeamEventTable, TEAM_EVENT_DATA>(teamEventDataList);
    }

    public TeamEventRewardTable GetTeamEventRewardTable()
    {
        return GetTable<TeamEventRewardTable, TEAM_EVENT_REWARD_DATA>(teamEventRewardDataList);
    }

    public AppRewardTable GetAppRewardTable()
    {
        return GetTable<AppRewardTable, APP_REWARD_DATA>(appRewardDataList);
    }

    public RankingRewardTable GetRankingRewardTable()
    {
        return GetTable<RankingRewardTable, RANKING_REWARD_DATA>(rankingRewardDataList);
    }

    public TrialStageTable GetTrialStageTable()
    {
        return GetTable<TrialStageTable, TRIAL_STAGE_DATA>(trialStageDataList);
    }

    public TrialStageScenarioTable GetTrialStageScenarioTable()
    {
        return GetTable<TrialStageScenarioTable, TRIAL_STAGE_SCENARIO_DATA>(trialStageScenarioDataList);
    }

    public CourseGroundParamTable GetCourseGroundParamTable()
    {
        return GetTable<CourseGroundParamTable, COURSE_GROUND_PARAM_DATA>(courseGroundParamDataList);
    }

    public ItemEffectTable GetItemEffectTable()
    {
        return GetTable<ItemEffectTable, ITEM_EFFECT_DATA>(itemEffectDataList);
    }


    public TrialEventTable GetTrialEventTable()
    {
        return GetTable<TrialEventTable, TRIAL_EVENT_DATA>(trialEventDataList);
    }

    public TrialEventStageTable GetTrialEventStageTable()
    {
        return GetTable<TrialEventStageTable, TRIAL_EVENT_STAGE_DATA>(trialEventStageDataList);
    }

    public TrialEventStageScenarioTable GetTrialEventStageScenarioTable()
    {
        return GetTable<TrialEventStageScenarioTable, TRIAL_EVENT_STAGE_SCENARIO_DATA>(trialEventStageScenarioDataList);
    }

    /// <summary>
    /// The nightmare Get methods each wrap one independent list. A stage, hole or reward table can
    /// be rebuilt without the event table having been read first.
    /// </summary>
    public NightmareEventTable GetNightmareEventTable()
    {
        return GetTable<NightmareEventTable, NIGHTMARE_EVENT_DATA>(nightmareEventDataList);
    }

    public NightmareStageTable GetNightmareStageTable()
    {
        return GetTable<NightmareStageTable, NIGHTMARE_STAGE_DATA>(nightmareStageDataList);
    }

    public NightmareStageHoleTable GetNightmareStageHoleTable()
    {
        return GetTable<NightmareStageHoleTable, NIGHTMARE_STAGE_HOLE_DATA>(nightmareStageHoleDataList);
    }

    public NightmareRewardTable GetNightmareRewardTable()
    {
        return GetTable<NightmareRewardTable, NIGHTMARE_REWARD_DATA>(nightmareRewardDataList);
    }

    public LoginBonusTable GetLoginBonusTable()
    {
        // Passes loginbBonusDataList, the list that ReadLoginBonusTable fills.
        return GetTable<LoginBonusTable, LOGIN_BONUS_DATA>(loginbBonusDataList);
    }

    /// <summary>
    /// Last pair in the asset: ReadReplayBattleHoleSetTable fills replayBattleHoleSetDataList, and
    /// this method rebuilds a ReplayBattleHoleSetTable from that list on every call.
    /// </summary>
    public ReplayBattleHoleSetTable GetReplayBattleHoleSetTable()
    {
        return GetTable<ReplayBattleHoleSetTable, REPLAY_BATTLE_HOLESET_DATA>(replayBattleHoleSetDataList);
    }

}
