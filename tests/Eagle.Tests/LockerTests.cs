using System.IO;
using System.Linq;
using Solleren.Eagle.Network;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class LockerTests : GameFixture
{
	private const string Items = "\"itemDataList\":[" +
		"{\"code\":5101,\"itemType\":1,\"name\":\"Pro Cap\",\"cost\":4,\"rarity\":3,\"attachPoint\":1,\"skillBase\":8,\"powerBase\":5,\"controlBase\":10,\"gold\":20001005}," +
		"{\"code\":5102,\"itemType\":1,\"name\":\"Iron Helmet\",\"cost\":60,\"rarity\":4,\"attachPoint\":1,\"powerBase\":30,\"gold\":40002002}," +
		"{\"code\":5103,\"itemType\":1,\"name\":\"Polo Shirt\",\"cost\":3,\"rarity\":2,\"attachPoint\":2,\"controlBase\":6,\"gold\":10000501}," +
		"{\"code\":5104,\"itemType\":1,\"name\":\"Sun Visor\",\"cost\":2,\"rarity\":2,\"attachPoint\":1,\"gender\":2,\"spinBase\":4,\"gold\":10000501}]";
	private const string Cap = "{\"id\":101,\"masterItemCode\":5101,\"amount\":1,\"level\":3,\"experience\":20,\"skill\":8,\"power\":5,\"control\":10}";
	private const string Helmet = "{\"id\":102,\"masterItemCode\":5102,\"amount\":1,\"level\":1,\"power\":30}";
	private const string Shirt = "{\"id\":103,\"masterItemCode\":5103,\"amount\":1,\"level\":1,\"control\":6}";
	private const string Visor = "{\"id\":104,\"masterItemCode\":5104,\"amount\":1,\"level\":1,\"spin\":4}";

	private string equipment;

	// The player (2, male, level 12, 20 equipment points) wearing the shirt, owning the cap, the helmet and a visor for women.
	private void AnswerLocker()
	{
		AnswerLogin("{\"$type\":\"MasterDataAsset\"," + Items + ",\"levelDataList\":[{\"code\":12,\"level\":12,\"equipment_points\":20},{\"code\":13,\"level\":13}]," +
			"\"mergeLevelupDataList\":[{\"code\":3,\"experience\":[0,50,80,120,200]}]}");
		string subs = "\"subCharacterItems\":[null,null,null,null,null,null,null,null,null,null]";
		string[] slots = { "head", "upperBody", "lowerBody", "hands", "feet", "club", "accessory", "hair", "face" };
		equipment = "{\"characterId\":2," + string.Join(",", slots.Select(s => "\"" + s + "\":{" + subs
			+ (s == "upperBody" ? ",\"mainCharacterItem\":" + Shirt : "") + "}")) + "}";
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700,\"gold\":1000,\"ep\":50,\"rareEp\":3}," +
			"\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"level\":12,\"equipmentPoints\":20,\"maxStorage\":30,\"stamina\":30,\"maxStamina\":30,\"staminaRestoredAt\":\"2026-12-10 09:00:00\"}," +
			"\"characterEquipmentInfo\":" + equipment + "}");
		AnswerTexts("LOCKER_COST_OVER", "Not enough equipment points", "CLOSET_HINT_SELL", "Choose items to sell");
		Answer("inventory/equipment", "{\"characterItems\":[" + Cap + "," + Helmet + "," + Visor + "]}");
		Answer("inventory/list", "{\"items\":[" + Cap + "," + Helmet + "," + Shirt + "," + Visor + "]}");
	}

	private SelectableItemCard[] Cards()
	{
		return Object.FindObjectsOfType<SelectableItemCard>().Where(c => c.gameObject.activeInHierarchy && c.ItemInfo != null).ToArray();
	}

	// What a button's message does (NGUI's UIButtonMessage sends its function to its target).
	private void Click(GameObject target, string function, object value = null)
	{
		if (value == null) target.SendMessage(function); else target.SendMessage(function, value);
		Engine.RunUntilIdle(600);
	}

	// A slot's button in the menu passes itself, named after the slot, as NGUI's button message does.
	private void ChooseSlot(string rootName, string slot)
	{
		Click(Host.Find(rootName), "OnMainMenuPartsClicked", new GameObject(slot));
	}

	[Fact]
	public void TheLockerEquipsAFittingItemRefusesOneOverTheCostAndSavesOnLeaving()
	{
		AnswerLocker();
		StartAt("LockerRoom");
		Assert.Equal("3/20", Label("statusRoot/equipCostLabel"));
		Assert.Equal("3", Label("mainMenuPanel/topsParts/costLabel"));
		Assert.Equal("6", Label("statusRoot/statusParamRoot/barTypeRoot/control/stTotalLabel"));

		ChooseSlot("NewLockerHUD", "HEAD");
		Assert.Contains(Host.Server.Requests, r => r.Path == "/inventory/equipment");
		Assert.Equal(new[] { 101, 102 }, Cards().Select(c => c.ItemInfo.Id).OrderBy(id => id));
		Assert.False(Cards().First(c => c.ItemInfo.Id == 102).Selectable);

		Click(Cards().First(c => c.ItemInfo.Id == 101).gameObject, "OnClickSelectableItemCard");
		Assert.Equal("7/20", Label("statusRoot/equipCostLabel"));
		Assert.Equal("4", Label("mainMenuPanel/headParts/costLabel"));

		Click(Host.Find("NewLockerHUD"), "OnClickSelectableItemCard", Cards().First(c => c.ItemInfo.Id == 102).ItemInfo);
		Assert.Equal("Not enough equipment points", Label("costOverPanel/messageLabel"));

		Click(Host.Find("NewLockerHUD"), "OnClickCloseSelectableItemList");
		Host.Act("wait:120");
		Assert.Equal(new[] { "5", "16", "8", "29" }, new[] { "power/stTotalLabel", "control/stTotalLabel", "mana/stTotalLabel", "total" }
			.Select(name => Label("statusRoot/statusParamRoot/barTypeRoot/" + name)));

		Host.Server.ClearRequests();
		Host.Act("scene:MainMenu");
		var change = Host.Server.Requests.Single(r => r.Path == "/equipment/change");
		Assert.Contains("101", change.Json);
	}

	[Fact]
	public void TheVisualLockerPutsOnACosmeticItemAndTakesItOff()
	{
		AnswerLocker();
		StartAt("VisualLockerRoom");
		var hud = Object.FindObjectOfType<VisualLockerHUD>();
		Assert.Null(hud.EquipmentInfo.Head.VisualCharacterItem);

		ChooseSlot("VisualLockerHUD", "HEAD");
		Assert.Equal(new[] { 101, 102 }, Cards().Select(c => c.ItemInfo.Id).OrderBy(id => id));

		Click(Cards().First(c => c.ItemInfo.Id == 102).gameObject, "OnClickSelectableItemCard");
		Assert.Equal(102, hud.EquipmentInfo.Head.VisualCharacterItem.Id);
		Assert.Equal(1f, Host.Find("headParts/itemIconTex").GetComponent<UITexture>().alpha);

		Click(Cards().First(c => c.ItemInfo.Id == 102).gameObject, "OnClickSelectableItemCard");
		Assert.Null(hud.EquipmentInfo.Head.VisualCharacterItem);
	}

	[Fact]
	public void TheClosetLocksAnItemAndSellsTheChosenUnlockedOnesAndItsHeaderShowsTheGold()
	{
		AnswerLocker();
		Answer("equipment/switch_lock", "{\"characterItemInfo\":{\"id\":102,\"masterItemCode\":5102,\"amount\":1,\"level\":1,\"locked\":true}}");
		Answer("equipment/sell", "{\"price\":\"300_15_6\",\"characterEquipmentInfo\":" + equipment + "}");
		StartAt("Closet");
		var panel = Object.FindObjectOfType<ClosetItemSelectPanel>();
		Assert.Equal(new[] { 104, 103, 102, 101 }, Cards().Select(c => c.ItemInfo.Id));
		Assert.Equal("[ffffff]4[-]/30", Label("itemCountLabel"));
		Assert.Equal("1/1", Label("pageLabel"));
		Assert.Equal("1000", Label("Header UI(Clone)/goldLabel"));

		Click(panel.gameObject, "OnChangeLockMode");
		Click(Cards().First(c => c.ItemInfo.Id == 102).gameObject, "OnClickSelectableItemCard");
		Assert.Contains("\"characterItemId\":102", Host.Server.Requests.Single(r => r.Path == "/equipment/switch_lock").Json);
		Assert.True(Cards().First(c => c.ItemInfo.Id == 102).ItemInfo.Locked);

		Click(panel.gameObject, "OnChangeSellMode");
		Assert.Equal("Choose items to sell", Label("hintLabel"));
		foreach (int id in new[] { 101, 102, 104 })
		{
			Click(Cards().First(c => c.ItemInfo.Id == id).gameObject, "OnClickSelectableItemCard");
		}
		Assert.Equal("300", Label("totalPriceLabel"));

		Click(panel.gameObject, "ConfirmSelectItemSell");
		Assert.Equal(new[] { "1000", "1300", "50", "65", "3", "9" }, new[] { "beforeLabel", "afterLabel", "GoldteeBeforeLabel", "GoldteeAfterLabel",
			"PlatteeBeforeLabel", "PlatteeAfterLabel" }.Select(name => Label("sellConfirmDialogPrefab(Clone)/" + name)));

		Click(Host.Find("sellConfirmDialogPrefab(Clone)"), "OnYesClick");
		Assert.Contains("[101,104]", Host.Server.Requests.Single(r => r.Path == "/equipment/sell").Json);
		Assert.Equal(new[] { 103, 102 }, Cards().Select(c => c.ItemInfo.Id));
		Assert.Equal(1300, WebAPIManager.GetInstance().UserInfo.Gold);
		Assert.Equal("1300", Label("Header UI(Clone)/goldLabel"));
	}

	[Fact]
	public void TheFilterAndSortButtonsNarrowAndOrderTheClosetList()
	{
		AnswerLocker();
		StartAt("Closet");

		Click(Host.Find("filter"), "OnSelectFilter", Host.Find("filter/buttonHead"));
		Assert.Equal(new[] { 104, 102, 101 }, Cards().Select(c => c.ItemInfo.Id));

		Click(Host.Find("sort"), "OnSelectSort", Host.Find("sort/buttonCostHigh"));
		Assert.Equal(new[] { 102, 101, 104 }, Cards().Select(c => c.ItemInfo.Id));
	}

	[Fact]
	public void ALongPressOnAnEquippedSlotOrAnItemCardOpensItsDetail()
	{
		AnswerLocker();
		StartAt("LockerRoom");
		Host.Act("press:topsParts=30");
		Assert.Equal("Polo Shirt", Label("Item Detail Dialog(Clone)/itemNameLabel"));
		Host.Act("call:Item Detail Dialog(Clone).OnCloseButton");

		ChooseSlot("NewLockerHUD", "HEAD");
		var button = Cards().First(c => c.ItemInfo.Id == 101).transform.Find("button").gameObject;

		// A touch held on the card: OnPress(true), time passes, then the release.
		UICamera.currentTouch = new UICamera.MouseOrTouch { current = button, pressed = button };
		button.SendMessage("OnPress", true);
		Host.Act("wait:30");
		button.SendMessage("OnPress", false);
		Engine.RunUntilIdle(600);

		Assert.Equal("Pro Cap", Label("Item Detail Dialog(Clone)/itemNameLabel"));
		Assert.Equal("Lv3", Label("Item Detail Dialog(Clone)/itemLevelLabel"));
		Assert.Equal("4", Label("Item Detail Dialog(Clone)/itemCostLabel"));
		Assert.Equal("100", Label("Item Detail Dialog(Clone)/remainExperienceLabel"));
		Assert.Equal("8", Label("Item Detail Dialog(Clone)/param1Label"));
	}
}
