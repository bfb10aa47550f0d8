/*
 * Describes one equipped skill at a given level: the master SKILL_DATA plus two SkillSet halves, A
 * and B, each holding that level's parameters. The Create overloads build an instance from an
 * item, a shot record or a raw code, and return null when no skill code is present. Static kind
 * lists classify a skill as shot, putt, bunker, wind or invokable when either half matches.
 * resultType picks the aura and explosion effects. Cost, play points and the parameters index
 * per-level tables at Level - 1 and fall back to zero or null outside 1..SkillTable.levelMax.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using Solleren.Eagle.Network;

public class SkillInfo {

	/// <summary>
	/// Holds one half of a skill: the kind comes from the master data and the values come from the
	/// row for the current level.
	/// </summary>
	public class SkillSet
	{
		public SkillKind Kind;
		private int Level;
		private int Code;
		private List<SKILL_DATA.SkillLevelData> LevelData;
		
		public float parameter1;	// parameter2 之中由于有 | 这种特殊逻辑字符，在后续计算中特别处理，将其分解开
		public string parameter2;

		public SkillSet (List<SKILL_DATA.SkillLevelData> data, int code, int level, SkillKind kind)
		{
			Level = level;
			Code = code;
			LevelData = data;
			Kind = kind;
			
			// Level 3 reads row index 2. A level of 0, or one above SkillTable.levelMax, gives 0
			// and an empty string without touching the table.
			if(Level <= 0 || Level > SkillTable.levelMax){
				this.parameter1 = 0;
				this.parameter2 = string.Empty;
			} else{
				this.parameter1 = LevelData[Level-1].parameter1;
				this.parameter2 = LevelData[Level-1].parameter2;
			}
		}

		public float GetParam2AsFloat()
		{
			float tmp = 0.0f;
			// The invariant culture reads a dot decimal the same way on any device locale. On
			// failure a warning is logged and 0 is returned.
			if (!float.TryParse (this.parameter2, NumberStyles.Float, CultureInfo.InvariantCulture, out tmp)) {
				Debug.LogWarning (string.Format ("Skill Code:{0} Kind:{1} Level{2} param2 parse failed.", Code, Kind, Level));
			}
			return tmp;
		}

		public float GetParam2AsFloat(int index)
		{
			// Reads one '|'-separated piece: for "1.5|2", index 1 gives 2. An index past the end
			// logs a warning and returns 0.
			string[] s = this.parameter2.Split ('|');
			if (index >= s.Length) {
				Debug.LogWarning (string.Format ("Skill Code:{0} Kind:{1} Level{2} param2 Index{3} is out of range.", 
					Code, Kind, Level, index));
				return 0.0f;
			}
			float tmp = 0.0f;
			if (!float.TryParse (s[index], NumberStyles.Float, CultureInfo.InvariantCulture, out tmp)) {
				Debug.LogWarning (string.Format ("Skill Code:{0} Kind:{1} Level{2} param2 Index{3} parse failed.", 
					Code, Kind, Level, index));
			}
			return tmp;
		}

		public bool ExistInfoIcon()
		{
			return infoIcons.ContainsKey(Kind);
		}

		public string GetInfoIcon()
		{
			// Throws KeyNotFoundException for a kind without an icon, so callers check
			// ExistInfoIcon first.
			return infoIcons[Kind];
		}
	}
	
	public SKILL_DATA Data
	{
		get; private set;
	}
	public int Code
	{
		get
		{
			return this.Data.code;
		}
	}
	public int Level
	{
		get;
		private set;
	}
	public string Name
	{
		get
		{
			return Data.name;
		}
	}
	public int ResultType
	{
		get
		{
			return this.Data.resultType;
		}
	}
	public int Condition
	{
		get
		{
			return this.Data.condition;
		}
	}
	public bool IsEmpty
	{
		get
		{
			return this.Code == 0;
		}
	}
	/// <summary>
	/// Each access builds a fresh instance from a default SKILL_DATA at level 0, so both halves get
	/// zero parameters.
	/// </summary>
	public static SkillInfo Empty
	{
		get
		{
			SKILL_DATA dummy = new SKILL_DATA();
			return new SkillInfo(0, dummy);
		}
	}

	public SkillSet SkillA;
	public SkillSet SkillB;
	
	private readonly List<SkillKind> invokableSkills = new List<SkillKind>() { SkillKind.WindDirectionReset, SkillKind.PuttingLine };
	
	private SkillInfo(int level, SKILL_DATA skillData)
	{
		Level = level;
		Data = skillData;
		SkillA = new SkillSet (skillData.skillALevel, this.Code, level, (SkillKind)skillData.skillA);
		SkillB = new SkillSet (skillData.skillBLevel, this.Code, level, (SkillKind)skillData.skillB);
	}
	
	private static readonly Dictionary<SkillKind, string> infoIcons = new Dictionary<SkillKind, string>()
	{
		{ SkillKind.WindDirectionReset, "icon count" },
		{ SkillKind.PuttingLine, "icon count" },
		{ SkillKind.PowerParamUp, "icon power" },
		{ SkillKind.ControlParamUp, "icon control" },
		{ SkillKind.SpinParamUp, "icon spin" },
		{ SkillKind.StabilityParamUp, "icon stavirity" },
		{ SkillKind.PlayPointUp, "icon PP" },
	};
	
	private static readonly List<SkillKind> shotSkillKindList = new List<SkillKind>()
	{
		SkillKind.TomahawkShot, SkillKind.MizukiriShot, SkillKind.LeafThroughShot, SkillKind.PowerUpShot, SkillKind.BunkerClubShot
	};
	
	// AssistScreen用
	private static readonly List<SkillKind> NonPuttSkillList = new List<SkillKind>()
	{
		SkillKind.TomahawkShot, SkillKind.MizukiriShot, SkillKind.LeafThroughShot, SkillKind.PowerUpShot,
			SkillKind.PowerParamUp, SkillKind.ControlParamUp, SkillKind.SpinParamUp, SkillKind.StabilityParamUp	
	};	
	private static readonly List<SkillKind> BunkerSkillList = new List<SkillKind>()
	{
		SkillKind.BunkerClubShot
	};	
	private static readonly List<SkillKind> WindSkillList = new List<SkillKind>()
	{
		SkillKind.WindStop, SkillKind.WindPowerUp, SkillKind.WindPowerDown, SkillKind.WindDirectionReset	
	};
	private static readonly List<SkillKind> PuttSkillList = new List<SkillKind>()
	{
		SkillKind.PuttingLine	
	};

	public static SkillInfo Create(CharacterItemInfo info)
	{
		// An item without a master code has no skill, and a skill code of 0 on the item data also
		// yields null through the int overload.
		if (info.MasterItemCode <= 0) return null;
		ITEM_DATA equipData = MasterDataManager.Instance.GetItemData(info.MasterItemCode);
		return Create(equipData.skillCode, info.SkillLevel);
	}

	// 　ShotRecordInfo から SkillInfoを作る
	public static SkillInfo Create(ShotRecordInfo shot)
	{
		// A missing skill or level on the record becomes 0, so a record without a skill yields
		// null.
		int skillId = shot.Skill == null ? 0 : (int)shot.Skill;
		int skillLevel = shot.SkillLevel == null ? 0 : (int)shot.SkillLevel;
		return Create (skillId, skillLevel);
	}

	// 　int と int から　SkillInfoを作る
	public static SkillInfo Create(int skillCode, int skillLevel)
	{
		if (skillCode <= 0) return null;
		// The level is not range-checked here; the per-level lookups handle out-of-range values.
		SKILL_DATA skillData = MasterDataManager.Instance.GetSkillData(skillCode);
		return new SkillInfo (skillLevel, skillData);
	}
	
	public bool IsBunkerClubShot(GolfClubEnum clubType)
	{
		// A skill with no BunkerClubShot half never applies.
		SkillSet s = GetSkillSet(SkillKind.BunkerClubShot);
		if (s == null)
			return false;
		if (clubType == GolfClubEnum.Putter){
			return false;
		}else {
			// parameter1 holds the lowest club enum value the skill applies to, truncated to int.
			// With 5.0, clubs whose value is 5 or more qualify, and the putter never does.
			return ((int)clubType >= (int)s.parameter1);
		}
	}
	
	public bool IsShotSkill()
	{
		// Either half having a listed kind is enough.
		return shotSkillKindList.Contains(this.SkillA.Kind) || shotSkillKindList.Contains(this.SkillB.Kind);
	}
	
	/// <summary>
	/// スキル情報を表示する場合に用いる　パットなしスキル
	/// </summary>
	public bool IsNonPuttSkill()
	{
		return NonPuttSkillList.Contains(this.SkillA.Kind) || NonPuttSkillList.Contains(this.SkillB.Kind);
	}

	/// <summary>
	/// スキル情報を表示する場合に用いる　バンカースキル
	/// </summary>
	public bool IsBunkerSkill()
	{
		return BunkerSkillList.Contains(this.SkillA.Kind) || BunkerSkillList.Contains(this.SkillB.Kind);
	}
	
	/// <summary>
	/// スキル情報を表示する場合に用いる　ウィンドスキル
	/// </summary>
	public bool IsWindSkill()
	{
		return WindSkillList.Contains(this.SkillA.Kind) || WindSkillList.Contains(this.SkillB.Kind);
	}

	/// <summary>
	/// スキル情報を表示する場合に用いる　パットスキル
	/// </summary>
	public bool IsPuttSkill()
	{
		return PuttSkillList.Contains(this.SkillA.Kind) || PuttSkillList.Contains(this.SkillB.Kind);
	}
	
	public bool IsInvokableSkill()
	{
		return this.invokableSkills.Contains(this.SkillA.Kind) || this.invokableSkills.Contains(this.SkillB.Kind);
	}

	public string GetIconName()
	{
		return Data.SpriteName;
	}

	public int GetCost()
	{
		// Level 2 reads skillCommonLevel[1]; outside 1..levelMax the cost is 0.
		if(Level <= 0 || Level > SkillTable.levelMax){
			return 0;
		}

		return Data.skillCommonLevel[Level-1].cost;
	}

	public PlayPoint GetPlayPoint()
	{
		if(Level <= 0 || Level > SkillTable.levelMax){
			return null;
		}

		PlayPointType playPointType = PlayPointType.Skill;
		return new PlayPoint(playPointType, Data.name, (int)Data.skillCommonLevel[Level-1].playPoint);
	}

	public string GetDescription()
	{
		string description = this.Data.description;
		// Replaces each placeholder with the level or a half's parameters, so "Lv [level]" at
		// level 3 becomes "Lv 3". parameter1 values use the default float ToString.
		return description.Replace ("[level]", this.Level.ToString ())
			.Replace ("[param_a1]", this.SkillA.parameter1.ToString ())
			.Replace ("[param_a2]", this.SkillA.parameter2)
			.Replace ("[param_b1]", this.SkillB.parameter1.ToString ())
			.Replace ("[param_b2]", this.SkillB.parameter2);
	}

	/// <summary>
	/// スキル種類に対応したパラメタが返される．　
	/// </summary>
	public SkillSet GetSkillSet(SkillKind kind)
	{
		// Half A is checked first, so when both halves share a kind, A is returned.
		if (this.SkillA.Kind == kind) {
			return this.SkillA;
		} else if(this.SkillB.Kind == kind) {
			return this.SkillB;
		} else {
			return null;
		}
	}
	
	public SkillEffectID? GetBodyAuraEffectID()
	{
		// Any resultType outside the four colours gives null, meaning no effect is shown.
		switch((SkillAuraColorType)this.Data.resultType)
		{
		case SkillAuraColorType.Orange: return SkillEffectID.OrangeAura;
		case SkillAuraColorType.Yellow: return SkillEffectID.YellowAura;
		case SkillAuraColorType.Blue: return SkillEffectID.BlueAura;
		case SkillAuraColorType.Red: return SkillEffectID.RedAura;
		}
		return null;
	}

	public SkillEffectID? GetBallAuraEffectID()
	{
		// Uses the same colour mapping as the body aura, choosing the ball variant.
		switch((SkillAuraColorType)this.Data.resultType)
		{
		case SkillAuraColorType.Orange: return SkillEffectID.OrangeAuraBall;
		case SkillAuraColorType.Yellow: return SkillEffectID.YellowAuraBall;
		case SkillAuraColorType.Blue: return SkillEffectID.BlueAuraBall;
		case SkillAuraColorType.Red: return SkillEffectID.RedAuraBall;
		}
		return null;
	}

	public SkillEffectID? GetBallExplodeEffectID()
	{
		switch((SkillAuraColorType)this.Data.resultType)
		{
		case SkillAuraColorType.Orange: return SkillEffectID.OrangeAuraBallExplode;
		case SkillAuraColorType.Yellow: return SkillEffectID.YellowAuraBallExplode;
		case SkillAuraColorType.Blue: return SkillEffectID.BlueAuraBallExplode;
		case SkillAuraColorType.Red: return SkillEffectID.RedAuraBallExplode;
		}
		return null;
	}
}
