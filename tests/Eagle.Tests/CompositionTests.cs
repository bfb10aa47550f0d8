using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class CompositionTests : GameFixture
{
	private const string Normal = "call:compositionNormalPrefab(Clone).";
	private const string Enchant = "call:compositionEnchantPrefab(Clone).";

	// A cap (rarity 2) to combine, a glove and an old cap (rarity 1) as materials, a shirt at its level cap and an enchant stone.
	private const string MasterData = "{\"$type\":\"MasterDataAsset\",\"itemDataList\":["
		+ "{\"code\":6101,\"itemType\":1,\"iconPath\":\"IC\",\"name\":\"Birdie Cap\",\"rarity\":2,\"attachPoint\":1,\"skillBase\":10},"
		+ "{\"code\":6102,\"itemType\":1,\"iconPath\":\"IC\",\"name\":\"Spin Glove\",\"rarity\":1,\"attachPoint\":4,\"spinBase\":5},"
		+ "{\"code\":6103,\"itemType\":1,\"iconPath\":\"IC\",\"name\":\"Old Cap\",\"rarity\":1,\"attachPoint\":1,\"skillBase\":4},"
		+ "{\"code\":6104,\"itemType\":1,\"iconPath\":\"IC\",\"name\":\"Tour Shirt\",\"rarity\":5,\"attachPoint\":2,\"powerBase\":30},"
		+ "{\"code\":6105,\"itemType\":1,\"iconPath\":\"IC\",\"name\":\"Enchant Stone\",\"rarity\":5,\"attachPoint\":5,\"enchantMaterialType\":1}],"
		+ "\"mergeConstantDataList\":["
		+ "{\"code\":1,\"exp_base\":50,\"exp_inheritance_ratio\":500,\"exp_bonus_ratio\":500,\"base_cost_ratio\":1000,\"material_cost_ratio\":1000,\"material_cost_level_1to10\":25},"
		+ "{\"code\":2,\"base_cost_ratio\":1000,\"material_cost_ratio\":1000,\"base_cost_level_1to10\":100},"
		+ "{\"code\":5,\"base_cost_ratio\":1000,\"material_cost_ratio\":1000,\"base_cost_level_31to40\":2000,\"material_cost_level_1to10\":250}],"
		+ "\"mergeLevelupDataList\":[{\"code\":2,\"experience\":[0,100,150,200,250,300,350,400,450,500,550,600,650,700,750,800,850,900]}],"
		+ "\"mergeParameterUpgradeList\":[{\"code\":2,\"parameter\":[0,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100]}],"
		+ "\"parameterEnchantDataList\":[{\"code\":1,\"rarity\":5,\"enchant_material_type\":1,\"param_min_base\":10,\"param_max_base\":20}],"
		+ "\"parameterEnchantRandomSeedDataList\":[{\"code\":1,\"rarity\":5,\"attach_point\":1,\"param_adjust_ratio\":0.5},"
		+ "{\"code\":4,\"rarity\":5,\"attach_point\":4,\"param_adjust_ratio\":1.5}],"
		+ "\"levelDataList\":[{\"code\":1,\"level\":1,\"experience\":100,\"max_stamina\":10}]}";

	private string Label(string pathEnd)
	{
		return Host.Labels().Where(l => l.Key.EndsWith(pathEnd)).Select(l => l.Value).LastOrDefault();
	}

	private string[] Sent(string path)
	{
		return Host.Server.Requests.Where(r => r.Path == path).Select(r => r.Json).ToArray();
	}

	private void StartComposition(int gold, int raritySetting = 0)
	{
		AnswerLogin(MasterData);
		AnswerTexts("NOMONEY_DIALOG_MESSAGE", "Not enough gold.");
		string slot = "{\"subCharacterItems\":[]}";
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700,\"gold\":" + gold
			+ ",\"compositionRaritySetting\":" + raritySetting + "},\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"level\":1,"
			+ "\"stamina\":10,\"maxStamina\":10,\"staminaRestoredAt\":\"2026-01-01 00:00:00\"},"
			+ "\"characterEquipmentInfo\":{\"head\":" + slot + ",\"upperBody\":" + slot + ",\"lowerBody\":" + slot + ",\"hands\":" + slot
			+ ",\"feet\":" + slot + ",\"club\":" + slot + ",\"accessory\":" + slot + "}}");
		Answer("users/flags", "{\"userFlags\":[]}");
		Answer("inventory/list", "{\"items\":[{\"id\":301,\"masterItemCode\":6101,\"level\":1,\"skill\":10},"
			+ "{\"id\":302,\"masterItemCode\":6102,\"level\":1,\"spin\":5},{\"id\":303,\"masterItemCode\":6103,\"level\":1,\"skill\":4},"
			+ "{\"id\":304,\"masterItemCode\":6104,\"level\":40,\"power\":30},{\"id\":305,\"masterItemCode\":6105,\"level\":1}]}");
		StartAt("Composition");
	}

	[Fact]
	public void CombiningShowsTheCostAndTheLevelToReachThenPostsCombineEquipmentAndShowsTheGains()
	{
		StartComposition(12000);
		Assert.Single(Sent("/inventory/list"));

		Host.Act("call:Composition2HUD.ShowNormal");
		Host.Act(Normal + "ToBaseSelecting");
		Host.Act("call:ItemCard301.OnClickSelectableItemCard");
		Host.Act(Normal + "ToMaterialSelecting");
		Host.Act("call:ItemCard302.OnClickSelectableItemCard");
		Host.Act("call:ItemCard303.OnClickSelectableItemCard");
		Host.Act(Normal + "ToPreSelect");

		// 100 for the base, 25 a material; 50 exp from the glove, 75 from the cap of the base's slot: level 2, 25 of 150
		Assert.Equal("150", Label("Gold Root/Gold Label"));
		Assert.Equal("2", Label("Equip Root/Lv Up Value Label"));
		Assert.Equal("125", Label("Equip Root/Next Value Label"));
		Assert.Equal("11", Label("Parameter Root/Next Parameter Value Label"));

		Answer("equipment/combine", "{\"characterItemInfo\":{\"id\":301,\"masterItemCode\":6101,\"level\":2,\"experience\":25,\"skill\":11}}");
		Host.Act(Normal + "OnClickCombined");
		Host.Act("wait:120");

		Assert.Equal(new[] { "{\"characterId\":2,\"baseCharacterItemId\":301,\"mergeCharacterItemIdList\":[302,303]}" }, Sent("/equipment/combine"));
		Assert.Equal("1", Label("Success Equip Lv Value Label"));
		Assert.Equal("2", Label("Success Equip Lv Up Value Label"));
		Assert.Equal("10", Label("Success Parameter1 Before Para"));
		Assert.Equal("11", Label("Success Parameter1 Up Para Label"));
		Assert.Equal(11850, WebAPIManager.GetInstance().UserInfo.Gold);
	}

	[Fact]
	public void ABaseCostingMoreThanTheGoldIsRefused()
	{
		StartComposition(90);

		Host.Act("call:Composition2HUD.ShowNormal");
		Host.Act(Normal + "ToBaseSelecting");
		Host.Act("call:ItemCard301.OnClickSelectableItemCard");

		Assert.Contains(Host.Labels(), l => l.Value == "Not enough gold.");
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");
		Host.Act(Normal + "OnClickCombined");
		Assert.Empty(Sent("/equipment/combine"));
	}

	[Fact]
	public void AMaterialThatWouldPassTheGoldIsMarkedAndCannotBeChosen()
	{
		StartComposition(120);

		Host.Act("call:Composition2HUD.ShowNormal");
		Host.Act(Normal + "ToBaseSelecting");
		Host.Act("call:ItemCard301.OnClickSelectableItemCard");
		Host.Act(Normal + "ToMaterialSelecting");
		Host.Act("call:ItemCard302.OnClickSelectableItemCard");

		var card = UnityEngine.GameObject.Find("ItemCard302").GetComponent<SelectableItemCard>();
		Assert.False(card.Selectable);
		Assert.Equal("100", Label("Gold Root/Gold Label"));
		Assert.Equal(string.Empty, Label("ItemCard302/sequenceNumberLabel"));
	}

	[Fact]
	public void TheRecommendButtonPicksMaterialsOfTheUsersRaritiesSameSlotFirst()
	{
		StartComposition(12000, 1);

		Host.Act("call:Composition2HUD.ShowNormal");
		Host.Act(Normal + "ToBaseSelecting");
		Host.Act("call:ItemCard301.OnClickSelectableItemCard");
		Host.Act(Normal + "ExecuteReccomendItemSelect");

		// the two rarity 1 items, the cap of the base's slot first; not the rarity 5 ones
		var elements = Host.Labels().Where(l => l.Key.Contains("Elements Panel") && l.Key.EndsWith("param1Label")).Select(l => l.Value);
		Assert.Equal(new[] { "4", "5" }, elements);
		Assert.Equal("150", Label("Gold Root/Gold Label"));
	}

	[Fact]
	public void EnchantingShowsTheRangesAndCostThenPostsEnchantEquipmentAndShowsTheNewParameter()
	{
		StartComposition(12000);

		Host.Act("call:Composition2HUD.OnEnchantButton");
		Host.Act(Enchant + "OnBasePanelClick");
		Host.Act("call:ItemCard304.OnClickSelectableItemCard");
		Host.Act(Enchant + "OnMaterialPanelClick");
		Host.Act("call:ItemCard305.OnClickSelectableItemCard");
		Host.Act(Enchant + "OnOkButtonClick");

		Assert.Equal("+5~10", Label("parameterPanel/paramLabelSkillPower"));
		Assert.Equal("+15~30", Label("parameterPanel/paramLabelSpin"));
		Assert.Equal("+0~0", Label("parameterPanel/paramLabelPower"));
		Assert.Equal("2250", Label("parameterPanel/goldLabel"));

		Answer("equipment/enchant", "{\"characterItemInfo\":{\"id\":304,\"masterItemCode\":6104,\"level\":40,\"power\":30,\"enchantedSpin\":22}}");
		Host.Act(Enchant + "OnClickCombined");
		Host.Act("call:Yes No Dialog UI(Clone).OnYesClick");
		// The enchant animation stops the icon; a touch skips to its last frame, showing the number at once.
		Host.Act("wait:250");
		Assert.Equal("SPIN", Label("enchantAnimationUI(Clone)/paramNameLabel"));
		Assert.Equal("", Label("enchantAnimationUI(Clone)/paramValueLabel"));
		Assert.Null(GameObject.Find("touchAndReturnPanel"));
		Host.Act("click:touchAndSkipPanel");

		Assert.Equal(new[] { "{\"characterId\":2,\"baseCharacterItemId\":304,\"mergeCharacterItemId\":305}" }, Sent("/equipment/enchant"));
		Assert.Equal("SPIN", Label("enchantAnimationUI(Clone)/paramNameLabel"));
		Assert.Equal("+22", Label("enchantAnimationUI(Clone)/paramValueLabel"));

		// Its end comes by itself; a touch then returns.
		Host.Act("wait:30");
		Host.Act("click:touchAndReturnPanel");
		Assert.Equal("22", Label("parameterPanel/existingParameterLabel"));
		Assert.Equal(9750, WebAPIManager.GetInstance().UserInfo.Gold);
	}
}
