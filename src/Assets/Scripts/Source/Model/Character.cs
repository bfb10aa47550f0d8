/*
 * Holds one player character's server data and derives live values from it. Create reads each
 * known key from a LitJson JsonData object into a new instance, and Parse and the list variants
 * wrap it; ToString writes the same keys back out as JSON text. Stamina is kept as a count plus
 * the time it was last set. ExpectedStamina adds one point for each 120 seconds of server time
 * since then, and writing it stores a new count and restarts that clock. Rank, level and guild
 * helpers combine the stored fields with master-data tables, and the Prefs properties keep their
 * values in PlayerPrefs, not in the object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;

namespace Solleren.Eagle.Network
{
    [Serializable]
    public class CharacterInfo
    {
        // コマンド画面でのスタミナ等の表示形態に関する定数
        private const int longBeforeDays = 30;// N日以上前

        #region Constructor
        /// <summary>
        /// Used by Create, which fills properties from JSON one at a time; any property it does not
        /// set keeps its default of 0, null or false.
        /// </summary>
        public CharacterInfo()
        {

        }

        /// <summary>
        /// Copies each argument into the matching data property and nothing else. StaminaRestoredAt
        /// must be a string DateTime.Parse can read before any stamina member is used.
        /// </summary>
        public CharacterInfo(
int id,
int masterCharacterCode,
int userId,
string name,
int gender,
int experience,
int level,
int rating,
int stamina,
int equipmentPoints,
string staminaRestoredAt,
int maxStamina,
int maxStorage,
int buyableStorage,
int maxMp,
int mp,
int replayBattleCount,
string replayBattleComment,
int playPoints,
int weeklyPlayPoints,
int medalCount,
int trophyCount,
int? guildId,
int? guildMembershipType,
int presentItemCount,
int rank,
int rankPoints,
int rankMax,
bool resetRankFlag,
int winCount,
string lastAccessedAt,
int equipmentAttributesTotal,
bool belongToGraveGuild,
string ranking,
string plateName)
        {

            this.Id = id;
            this.MasterCharacterCode = masterCharacterCode;
            this.UserId = userId;
            this.Name = name;
            this.Gender = gender;
            this.Experience = experience;
            this.Level = level;
            this.Rating = rating;
            this.Stamina = stamina;
            this.EquipmentPoints = equipmentPoints;
            this.StaminaRestoredAt = staminaRestoredAt;
            this.MaxStamina = maxStamina;
            this.MaxStorage = maxStorage;
            this.BuyableStorage = buyableStorage;
            this.MaxMp = maxMp;
            this.Mp = mp;
            this.ReplayBattleCount = replayBattleCount;
            this.ReplayBattleComment = replayBattleComment;
            this.PlayPoints = playPoints;
            this.WeeklyPlayPoints = weeklyPlayPoints;
            this.MedalCount = medalCount;
            this.TrophyCount = trophyCount;
            this.GuildId = guildId;
            this.GuildMembershipType = guildMembershipType;
            this.PresentItemCount = presentItemCount;
            this.Rank = rank;
            this.RankPoints = rankPoints;
            this.RankMax = rankMax;
            this.ResetRankFlag = resetRankFlag;
            this.WinCount = winCount;
            this.LastAccessedAt = lastAccessedAt;
            this.EquipmentAttributesTotal = equipmentAttributesTotal;
            this.BelongToGraveGuild = belongToGraveGuild;
            this.Ranking = ranking;
            this.PlateName = plateName;


        }


        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes PlayerPrefsManager under the Mp key, so the value lives outside this
        /// object; Create does not read it and ToString does not write it, and it is separate from
        /// the Mp property.
        /// </summary>
        public int PrefsMp {
            get { return PlayerPrefsManager.GetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.Mp); }
            set { PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.Mp, value); }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// 指定レベルまで経験値テーブル上「消費した」経験値を除く
        /// </summary>
        /// <param name="newLevel">一定期間が経過した後のレベル</param>
        /// <param name="totalExperience">総獲得経験値</param>
        private int GetRemainedExperience(int newLevel, int totalExperience)
        {
            LevelTable table = MasterDataManager.Instance.Get<LevelTable>();

            // Subtracts the requirement of each level from the current Level up to newLevel - 1.
            // Example: Level 3, newLevel 5 and table entries of 100 and 150, with a total of 400,
            // gives 400 - 100 - 150 = 150. If newLevel is not above Level the loop does not run
            // and the total comes back unchanged.
            for (int level = Level; level < newLevel; ++level)
            {
                LEVEL_DATA data = table.Get(level);

                totalExperience -= data.experience;
            }


            return totalExperience;
        }
        /// <summary>
        /// Current stamina is Stamina plus one point for each whole 120-second interval since
        /// StaminaRestoredAt, clamped to 0..MaxStamina. Example: Stamina 10 set 250 seconds ago
        /// gives floor(250/120) = 2, so 12, or 11 if MaxStamina is 11.
        /// </summary>
        public int ExpectedStamina {
            get {
                int elapsed = GetElapsedStaminaRestoreInterval() * 1;
                return Mathf.Clamp(Stamina + elapsed, 0, MaxStamina);
            }
            // Writing makes the value the new base and stamps the current server time, so
            // intervals count from now again and any partial progress toward the next point is
            // dropped. The stamp is a string that the other stamina members read back with
            // DateTime.Parse.
            set {
                Stamina = value;
                StaminaRestoredAt = WebAPIManager.GetInstance().WebAPI.ServerTime.ToString();
            }
        }
        /// <summary>
        /// Reads the regenerated value before subtracting, so points earned since the last stamp
        /// are kept. The setter does not clamp, so a cost above the current value stores a negative
        /// Stamina until the getter clamps it on the next read.
        /// </summary>
        public void UseStamina(int cost) {
            ExpectedStamina = ExpectedStamina - cost;
        }
        /// <summary>
        /// Fills stamina and restarts the regeneration clock from the current server time.
        /// </summary>
        public void RecoverStaminaMax() {
            ExpectedStamina = MaxStamina;
        }
        /// <summary>
        /// スタミナ回復タイミング前から経過した時間(秒)を返す。
        /// </summary>
        private float GetElapsedSecondsFromLastRecovery() {
            // Positive while server time is past the stored stamp. DateTime.Parse throws if
            // StaminaRestoredAt is null or not a date, so every stamina member depends on it being
            // set.
            return (float)(WebAPIManager.GetInstance().WebAPI.ServerTime - DateTime.Parse(StaminaRestoredAt)).TotalSeconds;
        }
        /// <summary>
        /// スタミナ回復タイミング前から経過した時間分の回復回数を返す。
        /// </summary>
        private int GetElapsedStaminaRestoreInterval() {
            // Counts whole 120-second intervals, rounded down: 250 seconds gives 2 and 119 seconds
            // gives 0.
            int interval = (int)Mathf.FloorToInt(GetElapsedSecondsFromLastRecovery() / 120f);
            // The lower bound of 0 turns a negative count into 0; that count occurs when the stamp
            // is later than server time.
            return Mathf.Clamp(interval, 0, interval);
        }
        /// <summary>
        /// 前回回復タイミングを情報源とした回復予測時間(秒)を返す
        /// </summary>
        public float GetStaminaRestoredSeconds() {
            DateTime RestoredAt = DateTime.Parse(StaminaRestoredAt);
            // Gives the seconds since the last whole interval boundary: the stamp is moved forward
            // by the counted intervals and then subtracted from server time. Example: 250 seconds
            // elapsed is 2 intervals, so the boundary is at 240 and the result is 10. While
            // elapsed time is not negative the result stays from 0 up to, but not including, 120,
            // and it keeps counting after stamina is full.
            return (float)(WebAPIManager.GetInstance().WebAPI.ServerTime - RestoredAt.AddSeconds(GetElapsedStaminaRestoreInterval() * 120f)).TotalSeconds;
        }
        public bool IsStaminaMax() {
            // ExpectedStamina is clamped, so this is true whenever regenerated stamina has reached
            // or passed MaxStamina.
            return ExpectedStamina == MaxStamina;
        }
        public string LastLoginTime
        {
            get
            {
                // Uses TimeSpan components. Once the day checks fail, Hours is the whole hour
                // count and Minutes is the remainder within that hour.
                TimeSpan LastLoginTimeSpan = WebAPIManager.GetInstance().WebAPI.ServerTime - DateTime.Parse(LastAccessedAt);
                // Example: 45 days gives the long-before text with 30, and 3 days 5 hours gives
                // the days text with 3. 2 hours 10 minutes gives the hours text with 2, and 40
                // minutes gives the minutes text with 40.
                if (LastLoginTimeSpan.Days >= longBeforeDays)
                {
                    return string.Format(TextManager.GetString("PROFILE_LAST_LOGIN_DAYS_LONG_BEFORE"), longBeforeDays);
                }

                if (LastLoginTimeSpan.Days > 0)
                {
                    return string.Format(TextManager.GetString("PROFILE_LAST_LOGIN_DAYS"), LastLoginTimeSpan.Days);
                }

                if (LastLoginTimeSpan.Hours > 0)
                {
                    return string.Format(TextManager.GetString("PROFILE_LAST_LOGIN_HOURS"), LastLoginTimeSpan.Hours);
                }

                return string.Format(TextManager.GetString("PROFILE_LAST_LOGIN_MINUTES"), LastLoginTimeSpan.Minutes);
            }
        }
        public float ExperienceProgressRate
        {
            get
            {
                LevelTable Table = MasterDataManager.Instance.Get<LevelTable>();

                // A missing level table logs an error and yields 0 instead of failing on the
                // lookup below.
                if (Table == null)
                {
                    Debug.LogError("[MASTERDATA] Could not find levelTable");
                    return 0.0f;
                }

                LEVEL_DATA Data = Table.Get(Level);

                // Experience is divided by the requirement of the current level, so it is treated
                // as progress within that level: 150 out of 300 gives 0.5.
                return (float)Experience / (float)Data.experience;
            }
        }
        public float StaminaRecoveryProgressRate
        {
            get
            {
                // Gives the fraction of MaxStamina currently available, from 0 to 1 because
                // ExpectedStamina is clamped.
                return (float)ExpectedStamina / (float)MaxStamina;
            }
        }

        public bool IsGuildAdmin() {
            // False when no membership type is set; true only for the Leader and SubLeader values
            // of GuildManager's membership enum.
            return (GuildMembershipType.HasValue &&
                   (GuildMembershipType == (int)GuildManager.GUILD_MEMBERSHIP_TYPE.Leader ||
                   GuildMembershipType == (int)GuildManager.GUILD_MEMBERSHIP_TYPE.SubLeader));
        }
        #region Rank
        /// <summary>
        /// Looks up the table entry for the current Rank code.
        /// </summary>
        public PLAYER_RANK_DATA GetRankData() {
            return PlayerRankTable.GetRankData(Rank);
        }
        public PLAYER_RANK_DATA GetPromotedRankData() {
            // Null unless promotion applies; otherwise it returns the entry for Rank + 1, so rank
            // codes are treated as consecutive numbers.
            if (!IsRankPromotive()) { return null; }
            return PlayerRankTable.GetRankData(Rank + 1);
        }
        public PLAYER_RANK_DATA GetDemotedRankData() {
            // Null unless demotion applies; otherwise it returns the entry for Rank - 1.
            if (!IsRankDemotive()) { return null; }
            return PlayerRankTable.GetRankData(Rank - 1);
        }
        public bool IsMaxRank() {
            PLAYER_RANK_DATA MaxRank = PlayerRankTable.GetMaxRank();
            // Compares Rank with the code of the table's highest entry.
            return Rank == MaxRank.code;
        }
        public bool IsMinRank() {
            PLAYER_RANK_DATA MinRank = PlayerRankTable.GetMinRank();
            // Compares Rank with the code of the table's lowest entry.
            return Rank == MinRank.code;
        }
        public bool IsRankPromotive() {
            // Promotion needs exactly 1000 points and a rank below the maximum.
            return RankPoints == 1000 && !IsMaxRank();
        }
        public bool IsRankDemotive() {
            // Demotion needs exactly 0 points and a rank the table marks as demotive.
            return RankPoints == 0 && PlayerRankTable.IsDemotiveRank(Rank);
        }
        public int GetTotalRankPoints() {
            // Flattens rank and points into one number at 1000 per rank: Rank 3 with 400 points
            // gives 3400.
            return Rank * 1000 + RankPoints;
        }
        public void SaveLastRankPoints() {
            // Saves the current Rank and RankPoints under the LastRank keys, overwriting any
            // earlier snapshot.
            PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastRank, Rank);
            PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastRankPoints, RankPoints);
        }
        #endregion
        #region User Data Inventory

        public int PrefsDefaultBaseItemId {
            // Works like PrefsMp: the value is kept in PlayerPrefs under its own key, not on this
            // object.
            get { return PlayerPrefsManager.GetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.DefaultBaseItemID); }
            set { PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.DefaultBaseItemID, value); }
        }

        public int PrefsEnchantBaseItemID {
            // Follows the same PlayerPrefs pattern under the EnchantBaseItemID key.
            get { return PlayerPrefsManager.GetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.EnchantBaseItemID); }
            set { PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.EnchantBaseItemID, value); }
        }


        #endregion

        #endregion

        #region Public Method

        #region [Eagle]
        /// <summary>
        /// These data fields mirror the server JSON. Dates stay as strings and are parsed each time
        /// the stamina and last-login members are used.
        /// </summary>
        public int Id { get; set; }
        public int MasterCharacterCode { get; set; }
        public int UserId { get; set; }

        public string Name { get; set; }
        public int Gender { get; set; }
        public int Experience { get; set; }
        public int Level { get; set; }
        public int Rating { get; set; }
        /// <summary>
        /// Holds the stored count as of StaminaRestoredAt; read ExpectedStamina to get the value
        /// with regeneration applied.
        /// </summary>
        public int Stamina { get; set; }
        public int EquipmentPoints { get; set; }
        public string StaminaRestoredAt { get; set; }
        public int MaxStamina { get; set; }
        public int MaxStorage { get; set; }
        public int BuyableStorage { get; set; }
        public int MaxMp { get; set; }
        public int Mp { get; set; }
        public int ReplayBattleCount { get; set; }
        public string ReplayBattleComment { get; set; }
        public int PlayPoints { get; set; }
        public int WeeklyPlayPoints { get; set; }
        public int MedalCount { get; set; }
        public int TrophyCount { get; set; }
        /// <summary>
        /// Null when the JSON has no guildId key; GuildMembershipType follows the same rule, and
        /// IsGuildAdmin checks it.
        /// </summary>
        public int? GuildId { get; set; }
        public int? GuildMembershipType { get; set; }
        public int PresentItemCount { get; set; }
        public int Rank { get; set; }
        /// <summary>
        /// The rank helpers treat exactly 1000 as promotion and exactly 0 as possible demotion.
        /// </summary>
        public int RankPoints { get; set; }
        public int RankMax { get; set; }
        public bool ResetRankFlag { get; set; }
        public int WinCount { get; set; }
        public string LastAccessedAt { get; set; }
        public int EquipmentAttributesTotal { get; set; }
        public bool BelongToGraveGuild { get; set; }
        public string Ranking {get; set; }
        public string PlateName { get; set; }

        public override string ToString()
        {
            // Writes each data property with the key Create reads. The nullable guild fields
            // become null when unset. Bools are written as lowercase literals because
            // bool.ToString gives True and False. String fields are wrapped in quotes as they are,
            // so a null string comes out as an empty string.
            string[] str = new string[]{
                "\"id\":" + this.Id,
                "\"masterCharacterCode\":" + this.MasterCharacterCode,
                "\"userId\":" + this.UserId,
                "\"name\":\"" + this.Name + "\"",
                "\"gender\":" + this.Gender,
                "\"experience\":" + this.Experience,
                "\"level\":" + this.Level,
                "\"rating\":" + this.Rating,
                "\"stamina\":" + this.Stamina,
                "\"equipmentPoints\":" + this.EquipmentPoints,
                "\"staminaRestoredAt\":\"" + this.StaminaRestoredAt + "\"",
                "\"maxStamina\":" + this.MaxStamina,
                "\"maxStorage\":" + this.MaxStorage,
                "\"buyableStorage\":" + this.BuyableStorage,
                "\"maxMp\":" + this.MaxMp,
                "\"mp\":" + this.Mp,
                "\"replayBattleCount\":" + this.ReplayBattleCount,
                "\"replayBattleComment\":\"" + this.ReplayBattleComment + "\"",
                "\"playPoints\":" + this.PlayPoints,
                "\"weeklyPlayPoints\":" + this.WeeklyPlayPoints,
                "\"medalCount\":" + this.MedalCount,
                "\"trophyCount\":" + this.TrophyCount,
                "\"guildId\":" + (this.GuildId.HasValue ? this.GuildId.ToString() : "null"),
                "\"guildMembershipType\":" + (this.GuildMembershipType.HasValue ? this.GuildMembershipType.ToString() : "null"),
                "\"presentItemCount\":" + this.PresentItemCount,
                "\"rank\":" + this.Rank,
                "\"rankPoints\":" + this.RankPoints,
                "\"rankMax\":" + this.RankMax,
                "\"resetRankFlag\":" + (this.ResetRankFlag ? "true" : "false"),
                "\"winCount\":" + this.WinCount,
                "\"lastAccessedAt\":\"" + this.LastAccessedAt + "\"",
                "\"equipmentAttributesTotal\":" + this.EquipmentAttributesTotal,
                "\"belongToGraveGuild\":" + (this.BelongToGraveGuild ? "true" : "false"),
                "\"ranking\":\"" + this.Ranking + "\"",
                "\"plateName\":\"" + this.PlateName + "\""
            };
            return "{" + string.Join(",", str) + "}";
        }
        public static CharacterInfo Create(
            JsonData jsonData)
        {
            // A null input gives null, not an empty character.
            if (jsonData == null)
                return null;

            CharacterInfo o = new CharacterInfo();

            JsonData value;
            // Each key is copied only if it is present, so a partial object leaves the other
            // properties at their defaults.
            if (jsonData.TryGetValue("id", out value))
            {
                o.Id = (int)value;
            }
            if (jsonData.TryGetValue("masterCharacterCode", out value))
            {
                o.MasterCharacterCode = (int)value;
            }
            if (jsonData.TryGetValue("userId", out value))
            {
                o.UserId = (int)value;
            }
            if (jsonData.TryGetValue("name", out value))
            {
                o.Name = (string)value;
            }
            if (jsonData.TryGetValue("gender", out value))
            {
                o.Gender = (int)value;
            }
            if (jsonData.TryGetValue("experience", out value))
            {
                o.Experience = (int)value;
            }
            if (jsonData.TryGetValue("level", out value))
            {
                o.Level = (int)value;
            }
            if (jsonData.TryGetValue("rating", out value))
            {
                o.Rating = (int)value;
            }
            if (jsonData.TryGetValue("stamina", out value))
            {
                o.Stamina = (int)value;
            }
            if (jsonData.TryGetValue("equipmentPoints", out value))
            {
                o.EquipmentPoints = (int)value;
            }
            if (jsonData.TryGetValue("staminaRestoredAt", out value))
            {
                o.StaminaRestoredAt = (string)value;
            }
            if (jsonData.TryGetValue("maxStamina", out value))
            {
                o.MaxStamina = (int)value;
            }
            if (jsonData.TryGetValue("maxStorage", out value))
            {
                o.MaxStorage = (int)value;
            }
            if (jsonData.TryGetValue("buyableStorage", out value))
            {
                o.BuyableStorage = (int)value;
            }
            if (jsonData.TryGetValue("maxMp", out value))
            {
                o.MaxMp = (int)value;
            }
            if (jsonData.TryGetValue("mp", out value))
            {
                o.Mp = (int)value;
            }
            if (jsonData.TryGetValue("replayBattleCount", out value))
            {
                o.ReplayBattleCount = (int)value;
            }
            if (jsonData.TryGetValue("replayBattleComment", out value))
            {
                o.ReplayBattleComment = (string)value;
            }
            if (jsonData.TryGetValue("playPoints", out value))
            {
                o.PlayPoints = (int)value;
            }
            if (jsonData.TryGetValue("weeklyPlayPoints", out value))
            {
                o.WeeklyPlayPoints = (int)value;
            }
            if (jsonData.TryGetValue("medalCount", out value))
            {
                o.MedalCount = (int)value;
            }
            if (jsonData.TryGetValue("trophyCount", out value))
            {
                o.TrophyCount = (int)value;
            }
            // The else branches restate the default null, so an absent guild key reads as no
            // guild.
            if (jsonData.TryGetValue("guildId", out value))
            {
                o.GuildId = (int?)value;
            }
            else
            {
                o.GuildId = null;
            }

            if (jsonData.TryGetValue("guildMembershipType", out value))
            {
                o.GuildMembershipType = (int?)value;
            } else
            {
                o.GuildMembershipType = null;
            }

            if (jsonData.TryGetValue("presentItemCount", out value))
            {
                o.PresentItemCount = (int)value;
            }
            if (jsonData.TryGetValue("rank", out value))
            {
                o.Rank = (int)value;
            }
            if (jsonData.TryGetValue("rankPoints", out value))
            {
                o.RankPoints = (int)value;
            }
            if (jsonData.TryGetValue("rankMax", out value))
            {
                o.RankMax = (int)value;
            }
            if (jsonData.TryGetValue("resetRankFlag", out value))
            {
                o.ResetRankFlag = (bool)value;
            }
            if (jsonData.TryGetValue("winCount", out value))
            {
                o.WinCount = (int)value;
            }
            if (jsonData.TryGetValue("lastAccessedAt", out value))
            {
                o.LastAccessedAt = (string)value;
            }
            if (jsonData.TryGetValue("equipmentAttributesTotal", out value))
            {
                o.EquipmentAttributesTotal = (int)value;
            }
            if (jsonData.TryGetValue("belongToGraveGuild", out value))
            {
                o.BelongToGraveGuild = (bool)value;
            }
            if (jsonData.TryGetValue("ranking", out value))
            {
                o.Ranking = (string)value;
            }
            if (jsonData.TryGetValue("plateName", out value))
            {
                o.PlateName = (string)value;
            }

            return o;
        }

        public static List<CharacterInfo> CreateList(
            JsonData jsonData)
        {
            // A null input gives null. Each element goes through Create, so a null element becomes
            // a null entry in the list.
            if (jsonData == null)
                return null;

            List<CharacterInfo> list = new List<CharacterInfo>();

            for (int i = 0; i < jsonData.Count; ++i)
            {
                list.Add(Create(jsonData[i]));
            }

            return list;
        }

        public static CharacterInfo Parse(
            string json)
        {
            // JsonMapper.ToObject turns the text into JsonData, and Create then maps it onto a new
            // instance.
            return Create(JsonMapper.ToObject(json));
        }

        public static List<CharacterInfo> ParseList(
            string json)
        {
            // Does the same for a JSON array, mapping each element through CreateList.
            return CreateList(JsonMapper.ToObject(json));
        }
        #endregion
        #endregion


    }

}
