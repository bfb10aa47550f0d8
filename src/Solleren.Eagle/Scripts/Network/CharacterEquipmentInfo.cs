/*
 * Holds a character's equipment as one attach-point record per body slot and derives what is shown
 * and sent to the server from it. Instances come from LitJson data through Create, CreateList,
 * Parse or ParseList. Display queries pick the visual item over the main item for each slot,
 * except for the accessory slot. GetEquipmentPartsInfo then uses the nested VisibleBitFlags to
 * hide slots covered by other equipment and to swap the hair model variant.
 * WriteCharacterEquipmentInfo sends main and sub item ids for seven slots. On success it installs
 * this object as the current equipment and refreshes the shared attribute calculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Eagle;
using Solleren.IteratorTasks;
using Solleren.Eagle.Network;
using LitJson;


namespace Solleren.Eagle.Network
{
	/// <summary>
	/// Any attach-point property may be null, for example when Create finds no matching key, so the
	/// getters below check for null before reading a slot.
	/// </summary>
	[Serializable]
	public class CharacterEquipmentInfo
	{
		public int CharacterId { get; set; }

		public CharacterAttachPointInfo Head { get; set; }
		public CharacterAttachPointInfo UpperBody { get; set; }
		public CharacterAttachPointInfo LowerBody { get; set; }
		public CharacterAttachPointInfo Hands { get; set; }
		public CharacterAttachPointInfo Feet { get; set; }
		public CharacterAttachPointInfo Club { get; set; }
		public CharacterAttachPointInfo Accessory { get; set; }
		public CharacterAttachPointInfo Hair { get; set; }
		public CharacterAttachPointInfo Face { get; set; }


		/// <summary>
		/// Create uses this constructor and then fills only the properties present in the JSON, so
		/// absent slots stay null and CharacterId stays 0.
		/// </summary>
		public CharacterEquipmentInfo()
		{
		}
		public CharacterEquipmentInfo(int characterId, CharacterAttachPointInfo head, CharacterAttachPointInfo upperBody, CharacterAttachPointInfo lowerBody,
			CharacterAttachPointInfo hands, CharacterAttachPointInfo feet, CharacterAttachPointInfo club, CharacterAttachPointInfo accessory, 
			CharacterAttachPointInfo hair, CharacterAttachPointInfo face)
		{
			this.CharacterId = characterId;
			this.Head = head;
			this.UpperBody = upperBody;
			this.LowerBody = lowerBody;
			this.Hands = hands;
			this.Feet = feet;
			this.Club = club;
			this.Accessory = accessory;
			this.Hair = hair;
			this.Face = face;
		}

		/// <summary>
		/// 表示するアクセサリのサブスロット数
		/// </summary>
		public static readonly int visibleAccessoriesSubSlotLength = 2;

		/// <summary>
		/// 渡されたアタッチポイントから装備情報を取得する
		/// </summary>
		/// <returns>The attach point info.</returns>
		/// <param name="attachPoint">Attach point.</param>
		public CharacterAttachPointInfo GetAttachPointInfo(ATTACH_POINT attachPoint) {

			// Maps each ATTACH_POINT to its property; NONE and any unlisted value fall through to
			// null, which every caller treats as an empty slot.
			switch(attachPoint) {
				case ATTACH_POINT.HEAD: return this.Head;
				case ATTACH_POINT.UPPER_BODY: return this.UpperBody;
				case ATTACH_POINT.LOWER_BODY: return this.LowerBody;
				case ATTACH_POINT.HANDS: return this.Hands;
				case ATTACH_POINT.FEET: return this.Feet;
				case ATTACH_POINT.CLUB: return this.Club;
				case ATTACH_POINT.ACCESSORY: return this.Accessory;
				case ATTACH_POINT.HAIR: return this.Hair;
				case ATTACH_POINT.FACE: return this.Face;
				default: return null;
			}
		}


		/// <summary>
		/// 渡されたアタッチポイントのメインアイテムを取得する。
		/// アイテム情報を持っていない場合は、Nullを返す。
		/// </summary>
		/// <returns>The main slot item.</returns>
		/// <param name="point">Point.</param>
		public CharacterItemInfo GetMainSlotItem(ATTACH_POINT point)
		{
			// A missing slot and a slot with no main item both give null, so callers cannot tell
			// the two apart.
			CharacterAttachPointInfo attach = this.GetAttachPointInfo(point);
			if (attach == null) {
				return null;
			}

			return attach.MainCharacterItem;
		}


		/// <summary>
		/// 渡されたアタッチポイントのビジュアルアイテムを取得する
		/// アイテム情報を持っていない場合は、Nullを返す
		/// </summary>
		/// <returns>The visual slot item.</returns>
		/// <param name="point">Point.</param>
		CharacterItemInfo GetVisualSlotItem(ATTACH_POINT point)
		{
			// Unlike GetPriorityVisualItem, this returns the accessory's visual item as well, so
			// GetVisualEquipmentCharacterItems includes it.
			CharacterAttachPointInfo attach = this.GetAttachPointInfo(point);
			if (attach == null) {
				return null;
			}

			return attach.VisualCharacterItem;
		}

		/// <summary>
		/// 渡されたアタッチポイントに関わる、ビジュアルアイテムがあればビジュアルアイテムを、なければメインアイテムを返す。
		/// アイテム情報を持っていない場合は、nullを返す
		/// </summary>
		/// <returns>The priority visual item.</returns>
		/// <param name="point">Point.</param>
		CharacterItemInfo GetPriorityVisualItem(ATTACH_POINT point)
		{
			CharacterAttachPointInfo attach = this.GetAttachPointInfo(point);
			if (attach == null) {
				return null;
			}

			// Main item is the fallback; the visual item replaces it only when present and the
			// slot is not ACCESSORY, so the accessory slot always reports its main item here.
			CharacterItemInfo item = attach.MainCharacterItem;
			if (attach.VisualCharacterItem != null && point != ATTACH_POINT.ACCESSORY) {
				item = attach.VisualCharacterItem;
			}

			return item;
		}

		/// <summary>
		/// 現在セットされているCharacterItemInfoを、MainとSubに分け返す。
		/// </summary>
		/// <returns>装備情報に含まれているアイテムのリスト</returns>
		public List<CharacterItemInfo> GetEquipmentCharacterItems()
		{
			// Computed once and shared by the three collectors so they walk the same slot order.
			var attachPointList = this.GetAttachPointArray();

			// メイン装備アイテムを取得する
			var mainEquipItems = this.GetMainEquipmentCharacterItems(attachPointList);

			// サブ装備アイテムを取得する
			var subEquipItems = this.GetSubEquipmentCharacterItems(attachPointList);

			// ビジュアルアイテムを取得する
			var visualItems = this.GetVisualEquipmentCharacterItems(attachPointList);

			// それぞれの配列を合わせて返す
			mainEquipItems.AddRange(subEquipItems);
			// Order of the result is all main items, then all sub items, then all visual items,
			// each filtered to equipment; an item referenced from more than one place appears once
			// per reference.
			mainEquipItems.AddRange(visualItems);

			return mainEquipItems;
		}

		/// <summary>
		/// アタッチポイントの配列を返す
		/// </summary>
		/// <returns>The attach point array.</returns>
		ATTACH_POINT[] GetAttachPointArray()
		{
			// Every enum value except NONE, so HAIR and FACE are included along with the equipment
			// slots.
			return Enum.GetValues(typeof(ATTACH_POINT))
					.Cast<ATTACH_POINT>()
					.Where(point => point != ATTACH_POINT.NONE)
					.ToArray();
		}

		/// <summary>
		/// メインの装備アイテムを取得する
		/// </summary>
		/// <returns>The main equipment character items.</returns>
		List<CharacterItemInfo> GetMainEquipmentCharacterItems(ATTACH_POINT[] attachPointList)
		{
			// メイン装備アイテムを取得する
			return attachPointList
					.Select(attachPoint => this.GetMainSlotItem(attachPoint))
					.Where(info => info != null && info.IsEquipment())
					.ToList();
		}

		/// <summary>
		/// サブの装備アイテムを取得する
		/// </summary>
		/// <returns>The sub equipment character items.</returns>
		List<CharacterItemInfo> GetSubEquipmentCharacterItems()
		{
			// Convenience overload that builds the slot list itself; used by HasSubSlotItem.
			return this.GetSubEquipmentCharacterItems(this.GetAttachPointArray());
		}

		/// <summary>
		/// サブの装備アイテムを取得する
		/// </summary>
		/// <returns>The sub equipment character items.</returns>
		List<CharacterItemInfo> GetSubEquipmentCharacterItems(ATTACH_POINT[] attachPointList)
		{
			// サブ装備アイテムを取得する
			return attachPointList
					.Where(attachPoint => this.GetAttachPointInfo(attachPoint) != null && 
					                      this.GetAttachPointInfo(attachPoint).SubCharacterItems != null)
					.SelectMany(attachPoint => this.GetAttachPointInfo(attachPoint).SubCharacterItems)
					.Where(info => info != null && info.IsEquipment())
					.ToList();
		}

		/// <summary>
		/// ビジュアル装備アイテムを取得する
		/// </summary>
		/// <returns>The visual equipment character items.</returns>
		List<CharacterItemInfo> GetVisualEquipmentCharacterItems(ATTACH_POINT[] attachPointList)
		{
			// 表示できる属性要素情報を取得する
			return attachPointList
					.Select(attachPoint => this.GetVisualSlotItem(attachPoint))
					.Where(info => info != null && info.IsEquipment())
					.ToList();
		}

		/// <summary>
		/// サブ武器の装備がされているかを判定する
		/// </summary>
		/// <returns><c>true</c>, if sub slot item was hased, <c>false</c> otherwise.</returns>
		public bool HasSubSlotItem()
		{
			// True as soon as any slot holds a non-null sub item whose IsEquipment check passes;
			// slots with null sub lists are skipped, not counted.
			return this.GetSubEquipmentCharacterItems().Any();
		}


		/// <summary>
		/// 装備パーツ情報を取得する
		/// </summary>
		/// <returns>The equipment parts info list.</returns>
		public List<EquipmentPartsInfo> GetEquipmentPartsInfo(GENDER gender)
		{
			// MALE maps to "01" and any other gender to "02", which is spliced into the fallback
			// paths below, e.g. the male upper-body fallback becomes "CP_01_02_000_0000a".
			string genderPrefabIDStr = this.GetGenderPrefabIDString(gender);

			// 素肌装備の場合はパスを取得できないので、必要なものを用意しておく
			Dictionary<ATTACH_POINT, string> defaultAttachPointDictionary = new Dictionary<ATTACH_POINT, string>() {
				{ ATTACH_POINT.HEAD, string.Empty },
				{ ATTACH_POINT.UPPER_BODY, "CP_"+genderPrefabIDStr+"_02_000_0000a" },
				{ ATTACH_POINT.LOWER_BODY, "CP_"+genderPrefabIDStr+"_03_000_0000a" },
				{ ATTACH_POINT.HANDS, "CP_"+genderPrefabIDStr+"_04_000_0000a" },
				{ ATTACH_POINT.FEET, "CP_"+genderPrefabIDStr+"_05_000_0000a" },
				{ ATTACH_POINT.ACCESSORY, string.Empty },
				{ ATTACH_POINT.HAIR, genderPrefabIDStr == "01" ? "CP_01_11_000_0000a" : "CP_02_11_010_0000a" },
				{ ATTACH_POINT.FACE, "CP_"+genderPrefabIDStr+"_12_000_0000a" },
			};

			// 表示するべき装備を取得するクラス
			var visible = new VisibleBitFlags(this);

			// Filled by the slot loop first, then by up to two accessory sub slots, then by the
			// visual accessory.
			List<EquipmentPartsInfo> prefabInfoList = new List<EquipmentPartsInfo>();

			// 渡された装備の3Dモデルのパスを取得する
			foreach (var attachPointDic in defaultAttachPointDictionary) {
				// CLUB is not in the dictionary, so the club model never comes from this method;
				// GetGolfClubPrefabPath covers it.
				var point = attachPointDic.Key;

				// ※hair, face 表示の管理が特別
				// 表示できるかを先にチェックする
				if (!visible.IsVisible(point)) {
					// Slots hidden by another item's cover bits are dropped before any path is
					// resolved, so a covered slot produces no model even if it has an item.
					continue;
				}

				// For ACCESSORY this yields the main accessory item; the visual accessory is added
				// separately after the loop.
				var item = this.GetPriorityVisualItem(point);

				// HEAD and ACCESSORY have empty fallbacks, so an empty head or accessory slot
				// returns null here and is skipped; the other slots fall back to their bare model
				// path.
				EquipmentPartsInfo prefabInfo = 
					this.GetEquipmentPartsInfo(item, gender, point, attachPointDic.Value);

				if (prefabInfo == null) {
					continue;
				}

				// Face parts always get the ATTACHMENT bit added on top of whatever variation the
				// item data supplied.
				if (point == ATTACH_POINT.FACE) {
					// メイクアタッチメントフラグを立てる
					prefabInfo.VariationBit |= EQUIPMENT_VARIATION_BIT.ATTACHMENT;
				}
					
				// Only one replacement applies and the checks run in a fixed order, so HOOD wins
				// over HAT_MINI, which wins over HAT, when several visible items report them.
				if (point == ATTACH_POINT.HAIR) {
					// ハット、フードの差し替え
					if (visible.HasAttachVariation(EQUIPMENT_VARIATION_BIT.HOOD)) {
						// Replaces the final character of the path, e.g. "CP_01_11_000_0000a"
						// becomes "CP_01_11_000_0000d".
						prefabInfo.PrefabPath = this.GetPrefabVariationPath(prefabInfo.PrefabPath, 'd');
					}
					else if (visible.HasAttachVariation(EQUIPMENT_VARIATION_BIT.HAT_MINI)) {
						prefabInfo.PrefabPath = this.GetPrefabVariationPath(prefabInfo.PrefabPath, 'c');
					}
					else if (visible.HasAttachVariation(EQUIPMENT_VARIATION_BIT.HAT)) {
						prefabInfo.PrefabPath = this.GetPrefabVariationPath(prefabInfo.PrefabPath, 'b');
					}
				}

				prefabInfoList.Add(prefabInfo);
			}

			// アクセサリパーツを入れる場合
			var accessoryAttach = this.GetAttachPointInfo(ATTACH_POINT.ACCESSORY);
			// Reads sub slot num of the accessory directly; null entries are skipped, and the
			// resulting parts info is added without a null check.
			System.Action<int> setAccessories = num =>
			{
				var info = accessoryAttach.SubCharacterItems[num];
				if (info != null)
				{
					var prefabInfo = this.GetEquipmentPartsInfo(info, gender, ATTACH_POINT.ACCESSORY, string.Empty);
					prefabInfoList.Add(prefabInfo);
				}
			};

			// サブ武器の必要数分アクセサリをセットする
			for (int accessorySubSlotIndex = 0; accessorySubSlotIndex < visibleAccessoriesSubSlotLength; accessorySubSlotIndex++)
			{
				// Only sub slots 0 and 1 are shown, as set by visibleAccessoriesSubSlotLength;
				// further accessory sub items are ignored here.
				setAccessories(accessorySubSlotIndex);
			}

			// The visual accessory is added in addition to, not instead of, the main accessory
			// chosen in the loop.
			var visualAccessory = accessoryAttach.VisualCharacterItem;
			if(visualAccessory != null)
			{
				prefabInfoList.Add(this.GetEquipmentPartsInfo(visualAccessory, gender, ATTACH_POINT.ACCESSORY, string.Empty));
			}

			return prefabInfoList;
		}

		/// <summary>
		/// ゴルフクラブのプレハブパス情報を取得する
		/// </summary>
		public string GetGolfClubPrefabPath(GENDER gender)
		{
			// Used when the club slot has no item, or the slot itself is null, since
			// GetItemPrefabPath returns null for a null item.
			string defaultPrefabPath = "CP_00_20_000_0000a";
			var item = this.GetPriorityVisualItem(ATTACH_POINT.CLUB);

			// Visual club item is preferred over the main one, and the gender picks the female or
			// male path from the item data.
			var path = this.GetItemPrefabPath(item, gender);
			if (path == null)
			{
				path = defaultPrefabPath;
			}

			return path;
		}

		/// <summary>
		/// 装備品情報を取得する
		/// </summary>
		/// <returns>The equipment parts info.</returns>
		/// <param name="item">Item.</param>
		/// <param name="gender">Gender.</param>
		/// <param name="attachPoint">Attach point.</param>
		/// <param name="defaultPrefabPath">Default prefab path.</param>
		EquipmentPartsInfo GetEquipmentPartsInfo(CharacterItemInfo item, GENDER gender, ATTACH_POINT attachPoint, string defaultPrefabPath)
		{
			// A non-null path means an item was given, so item is non-null in the branch below.
			string prefabPath = this.GetItemPrefabPath(item, gender);

			if (prefabPath != null)
			{
				ITEM_DATA itemData = item.GetItemData();
				return new EquipmentPartsInfo(item.MasterItemCode, prefabPath, attachPoint, (EQUIPMENT_VARIATION_BIT)itemData.attachVariation);
			}

			// Null result tells the caller to add nothing, which happens only when there is no
			// item and no fallback path.
			if (string.IsNullOrEmpty(defaultPrefabPath))
			{
				return null;
			}

			// Fallback parts carry master item code 0 and no variation bits.
			return new EquipmentPartsInfo(0, defaultPrefabPath, attachPoint, EQUIPMENT_VARIATION_BIT.NONE);
		}

		/// <summary>
		/// 指定されたアタッチポイントのアイテムのプレハブパスを取得する
		/// </summary>
		/// <returns>The item prefab path.</returns>
		string GetItemPrefabPath(CharacterItemInfo item, GENDER gender)
		{
			// Null here is the signal GetEquipmentPartsInfo and GetGolfClubPrefabPath use to
			// choose their fallback.
			if (item == null) {
				return null;
			}

			ITEM_DATA itemData = item.GetItemData();

			// FEMALE reads the female path; every other gender value reads the male path.
			string prefabPath = string.Empty;
			// 性別を判別して、パスを取得する。
			if (gender == GENDER.FEMALE) {
				prefabPath = itemData.prefabPathFemale;
			} else { // gender == GENDER.MALE
				prefabPath = itemData.prefabPathMale;
			}

			// 手袋チェック
			if (item.IsAttachVariation(ATTACH_POINT.HANDS, EQUIPMENT_VARIATION_BIT.LONG) && 
			    this.CheckAttachPointVariationFlag(ATTACH_POINT.UPPER_BODY, EQUIPMENT_VARIATION_BIT.LONG)) 
			{
				// Long gloves switch to the 'b' variant only when the visible upper-body item is
				// also flagged LONG, e.g. "..._0000a" becomes "..._0000b".
				prefabPath = this.GetPrefabVariationPath(prefabPath, 'b');
			}

			if (item.IsAttachVariation(ATTACH_POINT.FEET, EQUIPMENT_VARIATION_BIT.LONG) && 
			    this.CheckAttachPointVariationFlag(ATTACH_POINT.LOWER_BODY, EQUIPMENT_VARIATION_BIT.LOOSE))
			{
				// Same 'b' swap for long footwear when the visible lower-body item is flagged
				// LOOSE; both swaps touch only the last character, so applying both still yields
				// 'b'.
				prefabPath = this.GetPrefabVariationPath(prefabPath, 'b');
			}

			return prefabPath;
		}

		/// <summary>
		/// プレハブのパスの文末差分文字を変更したパスを取得する
		/// </summary>
		/// <returns>The prefab variation path.</returns>
		/// <param name="prefabPath">Prefab path.</param>
		/// <param name="variation">Variation.</param>
		string GetPrefabVariationPath(string prefabPath, char variation)
		{
			// Drops the last character and appends the variant letter; the path must be non-empty
			// for Substring to succeed.
			return prefabPath.Substring(0, prefabPath.Length - 1) + variation;
		}

		/// <summary>
		/// 指定した編成の調整フラグが存在するかを確認する
		/// </summary>
		/// <returns><c>true</c>, if group variation flag was checked, <c>false</c> otherwise.</returns>
		/// <param name="point">Point.</param>
		/// <param name="variation">Variation.</param>
		bool CheckAttachPointVariationFlag(ATTACH_POINT point, EQUIPMENT_VARIATION_BIT variation) 
		{
			// Checks the item that is actually displayed in that slot, using the visual item when
			// one exists.
			var item = this.GetPriorityVisualItem(point);
			if (item == null) {
				return false;
			}

			return item.IsAttachVariation(point, variation);
		}

		/// <summary>
		/// 有効なスキル一覧を取得
		/// </summary>
		/// <returns>The useable skill list.</returns>
		public List<SkillInfo> GetUseableSkillList()
		{
			// Skills come only from main items; sub and visual items are not consulted.
			List<SkillInfo> resultList = new List<SkillInfo>();

			foreach (var point in Enum.GetValues(typeof(ATTACH_POINT))) 
			{
				// The loop visits every enum value, including HAIR and FACE, skipping only NONE.
				ATTACH_POINT attachPoint = (ATTACH_POINT)point;
				if (attachPoint == ATTACH_POINT.NONE) {
					continue;
				}

				// メイン情報のみ
				var info = this.GetAttachPointInfo(attachPoint).MainCharacterItem;
				// Slots whose main item is null or whose item has no skill contribute nothing, so
				// the list can be empty.
				if (info == null) {
					continue;
				}

				// スキルを確認
				var skill = info.GetSkillInfo();
				if (skill == null) {
					continue;
				}

				resultList.Add(skill);
			}

			return resultList;
		}

		public string GetGenderPrefabIDString(GENDER gender)
		{
			// Used both for fallback model paths in GetEquipmentPartsInfo and by outside callers.
			return gender == GENDER.MALE ? "01" : "02";
		}

		public int GetTotalCost()
		{
			// Sums the seven equipment slots' own totals; HAIR and FACE are not part of the cost.
			return (Head.GetTotalCost () +
			        UpperBody.GetTotalCost () +
			       LowerBody.GetTotalCost () +
			        Hands.GetTotalCost () +
			        Feet.GetTotalCost () +
			        Club.GetTotalCost () +
			        Accessory.GetTotalCost ()
			       );
		}

		/// <summary>
		/// このクラスのオブジェクトをShareObjectManagerに登録する
		/// </summary>
		public static void RegisterEquipmentInfo(CharacterEquipmentInfo equipmentInfo)
		{
			// Stores the object under one fixed key, so it can be fetched later with
			// GetRegisteredEquipmentInfo and cleared with UnregisterEquipmentInfo.
			SharedObjectManager.Register (RegisterChangeEquipmentKey, equipmentInfo);
		}
		/// <summary>
		/// Shared key for the three static register, get and unregister helpers.
		/// </summary>
		static readonly string RegisterChangeEquipmentKey = "RegisterChangeEquipment";

		/// <summary>
		/// RegisterEquipmentInfo関数から登録されたCharacterEquipmentInfoを返す。
		/// 登録されていなければ、nullを返す
		/// </summary>
		/// <returns>The registered equipment info.</returns>
		public static CharacterEquipmentInfo GetRegisteredEquipmentInfo()
		{
			// The as cast gives null when nothing is registered or when the stored object is of
			// another type.
			return SharedObjectManager.Get (RegisterChangeEquipmentKey) as CharacterEquipmentInfo;
		}

		/// <summary>
		/// RegisterEquipmentInfo関数から登録されたCharacterEquipmentInfoを解除する。
		/// </summary>
		public static void UnregisterEquipmentInfo()
		{
			SharedObjectManager.Unregister (RegisterChangeEquipmentKey);
		}

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		/// <returns>The identifier.</returns>
		/// <param name="info">Info.</param>
		int? GetItemId(CharacterItemInfo info)
		{
			// Empty slots are sent to the server as null ids rather than being left out, so list
			// positions keep their sub-slot meaning.
			return info == null ? (int?)null : info.Id;
		}

		/// <summary>
		/// この情報を適用するようにサーバーへ通知
		/// </summary>
		public void WriteCharacterEquipmentInfo(Action onComplete)
		{
			var webApiManager = WebAPIManager.GetInstance ();
			var api = webApiManager.WebAPI;
			var apiInterface = api.Interface;
			// The character id comes from the logged-in user's selected character, not from this
			// object's CharacterId, and HAIR and FACE are not sent.
			var task =
				apiInterface.ChangeCharacterEquipmentAsync (
					webApiManager.UserInfo.SelectedCharacterId,
					GetItemId (this.Head.MainCharacterItem),
					this.Head.SubCharacterItems.Select (i => GetItemId (i)).ToList (),
					GetItemId (this.UpperBody.MainCharacterItem),
					this.UpperBody.SubCharacterItems.Select (i => GetItemId (i)).ToList (),
					GetItemId (this.LowerBody.MainCharacterItem),
					this.LowerBody.SubCharacterItems.Select (i => GetItemId (i)).ToList (),
					GetItemId (this.Hands.MainCharacterItem),
					this.Hands.SubCharacterItems.Select (i => GetItemId (i)).ToList (),
					GetItemId (this.Feet.MainCharacterItem),
					this.Feet.SubCharacterItems.Select (i => GetItemId (i)).ToList (),
					GetItemId (this.Club.MainCharacterItem),
					this.Club.SubCharacterItems.Select (i => GetItemId (i)).ToList (),
					GetItemId (this.Accessory.MainCharacterItem),
					this.Accessory.SubCharacterItems.Select (i => GetItemId (i)).ToList ()).
				OnComplete<ChangeCharacterEquipmentResponse> (t => {
					// Local state changes only after the task reports completion; otherwise
					// nothing is updated and onComplete is not called.
					if(t.IsCompleted) {
						// From here on this instance is the manager's current equipment, so later
						// changes to it show up there too.
						webApiManager.CharacterEquipmentInfo = this;
						
						// 装備一覧が更新されるため、ステータス計算機も更新しておく。
						calculator.UpdateAttributes(this);
						// UpdateAttributes must run first so that TotalParam and Mp reflect the
						// new equipment.
						webApiManager.CharacterInfo.EquipmentAttributesTotal = calculator.TotalParam;
						
						// 持っているMPが新しい装備でのMP上限を超えていたら補正
						if(WebAPIManager.GetInstance().CharacterInfo.PrefsMp > calculator.Mp)
						{
							// Clamps the stored MP down to the new maximum, e.g. 120 with a new Mp
							// of 100 becomes 100; a lower value is left as is.
							WebAPIManager.GetInstance().CharacterInfo.PrefsMp = calculator.Mp;
						}
						
						if(onComplete != null) onComplete();
					}
				});
			// The second argument reissues the whole request with the same callback, so a repeat
			// sends a fresh copy of this object's current state.
			api.StartTask (task,
			              () => WriteCharacterEquipmentInfo(onComplete),
			              true);
		}

		/// <summary>
		/// 強化による演出のたまり具合の計算機
		/// </summary>
		public EquipmentAttributeCalculator calculator = new EquipmentAttributeCalculator();

		/// <summary>
		/// 演出効果を決定する際の強化回数を、デバッグ用に外部から指定してプレビューできるようにするための機能。
		/// </summary>
		/// <param name="enchantLevel">強化回数</param>
		public void SetEnchantLevelForDummyData(int enchantLevel)
		{
			// Any non-zero value overrides the computed effect level; setting 0 returns to the
			// computed level.
			dummyEnchantLevel = enchantLevel;
		}
		/// <summary>
		/// Defaults to 0, which means no override.
		/// </summary>
		int dummyEnchantLevel { get; set; }

		/// <summary>
		/// 演出効果を返す
		/// </summary>
		/// <returns>演出効果のタイプ。0～6まで</returns>
		public int GetEnchantEffectLevel()
		{
			// 演出効果が指定されていれば、それを返す。
			if (dummyEnchantLevel != 0) {
				// The override is returned unchecked, so it can fall outside the 0 to 6 range that
				// CalcEffectType produces.
				return dummyEnchantLevel;
			}

			// Includes main, sub and visual equipment, so one enchanted item referenced twice is
			// counted twice.
			var list = GetEquipmentCharacterItems();
			int numOfRarity5 = CountEnchantedItems(list, 5);
			int numOfRarity6 = CountEnchantedItems(list, 6);
			return CalcEffectType(numOfRarity5, numOfRarity6);
		}

		/// <summary>
		/// 強化した武具の個数を数える
		/// </summary>
		/// <returns>The enchanted items.</returns>
		/// <param name="list">List.</param>
		/// <param name="inRarity">In rarity.</param>
		static int CountEnchantedItems(List<CharacterItemInfo> list, int inRarity)
		{
			// Only enchanted items of exactly the given rarity count; null entries are skipped.
			int cnt = list.
				Where(info => (info != null && info.Enchanted())).
					Select(info => info.GetItemData().rarity).
					Where(rarity => rarity == inRarity).Count();
			return cnt;
		}

		/// <summary>
		/// 強化回数から、演出効果を算出するロジック
		/// </summary>
		/// <returns>The effect type.</returns>
		/// <param name="numOfRarity5">Number of rarity5.</param>
		/// <param name="numOfRarity6">Number of rarity6.</param>
		static int CalcEffectType(int numOfRarity5, int numOfRarity6)
		{
			// Rarity-6 counts are checked first, so one enchanted rarity-6 item outranks any
			// number of rarity-5 items. For example, 7 rarity-6 items give 4, and 0 rarity-6 with
			// 3 rarity-5 items give 1.
			if (numOfRarity6 >= 15) {
				return 6;
			}

			if (numOfRarity6 >= 10) {
				return 5;
			}

			if (numOfRarity6 >= 5) {
				return 4;
			}

			if (numOfRarity6 >= 1) {
				return 3;
			}

			if (numOfRarity5 >= 5) {
				return 2;
			}

			if (numOfRarity5 >= 1) {
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// 文字列情報
		/// </summary>
		/// <returns>JOSN文字列化した装備情報</returns>
		public override string ToString()
		{
			// Builds JSON-like text by hand; each slot is written through its own ToString, and a
			// null slot is written as the literal null.
			string[] elms = new string[] {
				"\"characterId\":" + CharacterId.ToString(),
				"\"head\":" + (Head != null ? Head.ToString() : "null"),
				"\"upperBody\":" + (UpperBody != null ? UpperBody.ToString() : "null"),
				"\"lowerBody\":" + (LowerBody != null ? LowerBody.ToString() : "null"),
				"\"hands\":" + (Hands != null ? Hands.ToString() : "null"),
				"\"feet\":" + (Feet != null ? Feet.ToString() : "null"),
				"\"club\":" + (Club != null ? Club.ToString() : "null"),
				"\"accessory\":" + (Accessory != null ? Accessory.ToString() : "null"),
				"\"hair\":" + (Hair != null ? Hair.ToString() : "null"),
				"\"face\":" + (Face != null ? Face.ToString() : "null")
			};
			return "{" + string.Join(",", elms) + "}";
		}

		/// <summary>
		/// JSONデータから
		/// </summary>
		public static CharacterEquipmentInfo Create(JsonData jsonData)
		{
			// A null input gives null, and CreateList passes that null through for null elements.
			if ( jsonData == null) return null;

			CharacterEquipmentInfo i = new CharacterEquipmentInfo();
			
			JsonData data;
			// Missing characterId leaves the default of 0; a present value must convert to int.
			if (jsonData.TryGetValue("characterId", out data)) i.CharacterId = (int)data;
			// Each slot is set to null when its key is absent, so consumers must handle null
			// slots.
			if (jsonData.TryGetValue("head", out data)) i.Head = CharacterAttachPointInfo.Create(data); else i.Head = null;
			if (jsonData.TryGetValue("upperBody", out data)) i.UpperBody = CharacterAttachPointInfo.Create(data); else i.UpperBody = null;
			if (jsonData.TryGetValue("lowerBody", out data)) i.LowerBody = CharacterAttachPointInfo.Create(data); else i.LowerBody = null;
			if (jsonData.TryGetValue("hands", out data)) i.Hands = CharacterAttachPointInfo.Create(data); else i.Hands = null;
			if (jsonData.TryGetValue("feet", out data)) i.Feet = CharacterAttachPointInfo.Create(data); else i.Feet = null;
			if (jsonData.TryGetValue("club", out data)) i.Club = CharacterAttachPointInfo.Create(data); else i.Club = null;
			if (jsonData.TryGetValue("accessory", out data)) i.Accessory = CharacterAttachPointInfo.Create(data); else i.Accessory = null;
			if (jsonData.TryGetValue("hair", out data)) i.Hair = CharacterAttachPointInfo.Create(data); else i.Hair = null;
			if (jsonData.TryGetValue("face", out data)) i.Face = CharacterAttachPointInfo.Create(data); else i.Face = null;
			
			return i;
		}
		/// <summary>
		/// JSONデータのListから
		/// </summary>
		public static List<CharacterEquipmentInfo> CreateList(JsonData jsonData)
		{
			if ( jsonData == null) return null;
			
			List<CharacterEquipmentInfo> list = new List<CharacterEquipmentInfo>();
			// Elements are converted in index order, so the result lines up one to one with the
			// JSON array.
			for (int i = 0; i < jsonData.Count; i++) {
				list.Add(Create(jsonData[i]));
			}
			
			return list;
		}

		/// <summary>
		/// JSON文字列から
		/// </summary>
		public static CharacterEquipmentInfo Parse(string json)
		{
			// JsonMapper.ToObject parses the text into a JsonData tree, which Create then maps.
			return Create (JsonMapper.ToObject (json));
		}
		/// <summary>
		/// JSON文字列のListから
		/// </summary>
		public static List<CharacterEquipmentInfo> ParseList(string json)
		{
			return CreateList (JsonMapper.ToObject (json));
		}

		/// <summary>
		/// 渡される装備と、ビジュアル装備などの制約を含めて、表示管理をするクラス
		/// </summary>
		public class VisibleBitFlags
		{
			/// <summary>
			/// アタッチポイントを取得するのに使う要素一覧
			/// </summary>
			static List<ATTACH_POINT> checkAttachPointList = new List<ATTACH_POINT> () {
				ATTACH_POINT.UPPER_BODY,
				ATTACH_POINT.LOWER_BODY,
				ATTACH_POINT.HANDS,
				ATTACH_POINT.FEET,
				ATTACH_POINT.HEAD,
				ATTACH_POINT.HAIR,
				ATTACH_POINT.FACE
			};

			/// <summary>
			/// チェック済みの値の積み上げ配列
			/// </summary>
			int checkBit;

			/// <summary>
			/// 表示ビットを作る
			/// </summary>
			public VisibleBitFlags(CharacterEquipmentInfo equipInfo) 
			{
				// Order of checkAttachPointList decides priority: earlier slots claim their own
				// bit plus their item's attachCover bits first. For example, if the upper-body
				// item covers the hands bit, the later HANDS check finds that bit already claimed
				// and hands stay hidden.
				foreach (var point in checkAttachPointList) 
				{
					// ビジュアルがある場合は、ビジュアル情報を優先する
					var item = equipInfo.GetPriorityVisualItem(point);

					// フラグ取り出し
					SetFlagFromItemInfo (item, point.AttachPointBit ());
				}
			}

			/// <summary>
			/// 表示ビット変数
			/// </summary>
			int visibleBit;


			/// <summary>
			/// OR of attachVariation from visible items only; items hidden by an earlier claim add
			/// nothing.
			/// </summary>
			int variationSum;

			/// <summary>
			/// ItemInfoから、ビットを追加する
			/// </summary>
			/// <param name="data">Data.</param>
			void SetFlagFromItemInfo(CharacterItemInfo data, int flagBit) {
				// 情報がなければ見える判定にする
				if (data == null) {
					// ビジュアルなどで既に隠れている場合は無効し、それ以外は可視とする
					if ((checkBit & flagBit) == 0) {
						// An empty slot becomes visible only if no earlier item claimed its bit,
						// and it claims nothing itself.
						visibleBit |= flagBit;
					}
					return;
				}

				// Cover and own bits are combined before the test, so an item is hidden when its
				// own slot or any slot it would cover has already been claimed.
				var itemData = data.GetItemData ();

				// 表示の追加と、チェック配列を積む前に計算しておく
				int flag = itemData.attachCover | flagBit;

				// 判定済みのデータでなければ通知
				if ((checkBit & flag) == 0) {
					// Winning items claim their slot and every covered slot, which hides later
					// slots that overlap them.
					checkBit |= flag;
					visibleBit |= flagBit;

					// 見えるアタッチメントの情報
					variationSum |= itemData.attachVariation;
				}
			}

			/// <summary>
			/// ポイントが可視かチェックする
			/// </summary>
			/// <param name="point">Point.</param>
			public bool IsVisible(ATTACH_POINT point) {
				// リストにないアタッチポイントは、強制的に可視とする
				if (!checkAttachPointList.Exists(obj => obj == point)) {
					// CLUB, ACCESSORY and any other point outside the list are always reported
					// visible.
					return true;
				}

				// Visible only if the slot's bit was set while the constructor ran.
				return (visibleBit & point.AttachPointBit ()) > 0;
			}

			/// <summary>
			/// アタッチメントのフラグ保持をチェックする
			/// </summary>
			/// <returns><c>true</c>, if sum variation was hased, <c>false</c> otherwise.</returns>
			/// <param name="variationBit">Variation bit.</param>
			public bool HasAttachVariation(EQUIPMENT_VARIATION_BIT variationBit) {
				// True when any visible item carried the given variation bit.
				return (variationSum & (int)variationBit) != 0;
			}
		}
	}
}
