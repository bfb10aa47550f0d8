using System.IO;
using System.Linq;
using Eagle;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ShopTests : GameFixture
{
	private const string User = "\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700,\"gold\":1000,\"ep\":340,\"rareEp\":12";
	private const string Character = "{\"id\":2,\"name\":\"Golfer\",\"gender\":1,\"level\":12,\"stamina\":10,\"maxStamina\":30,\"staminaRestoredAt\":\"2099-01-01 00:00:00\",\"maxStorage\":30}";
	private const string Drink = "{\"id\":201,\"masterItemCode\":9101,\"amount\":3}";

	// The player with 50 CP (30 paid) owning three stamina drinks; the shop sells drinks for 10 CP and a helmet for 80 CP.
	private void AnswerShop()
	{
		AnswerLogin("{\"$type\":\"MasterDataAsset\",\"itemDataList\":[" +
			"{\"code\":9101,\"itemType\":2,\"name\":\"Stamina Drink\",\"description\":\"Restores 10 stamina\",\"resultType\":1,\"resultValue\":10,\"gold\":100}," +
			"{\"code\":5101,\"itemType\":1,\"name\":\"Pro Cap\",\"cost\":4,\"rarity\":3,\"attachPoint\":1,\"powerBase\":5}," +
			"{\"code\":5102,\"itemType\":1,\"name\":\"Iron Helmet\",\"cost\":60,\"rarity\":4,\"attachPoint\":1,\"powerBase\":30}]," +
			"\"itemLineupDataList\":[{\"code\":1,\"master_item_code\":9101,\"shop_type\":1,\"amount\":1,\"cp\":10,\"name\":\"Stamina Drink\"}," +
			"{\"code\":2,\"master_item_code\":5102,\"shop_type\":1,\"amount\":1,\"cp\":80,\"name\":\"Iron Helmet\"}]," +
			"\"tradeShopLineupList\":[" +
			"{\"code\":1,\"master_item_code\":5101,\"lineup_type\":1,\"lineup_order\":1,\"ep\":100,\"limit\":2,\"amount\":1,\"name\":\"Pro Cap\"}," +
			"{\"code\":2,\"master_item_code\":9101,\"lineup_type\":1,\"lineup_order\":2,\"rare_ep\":5,\"amount\":1,\"name\":\"Stamina Drink\"}," +
			"{\"code\":3,\"master_item_code\":5102,\"lineup_type\":2,\"lineup_order\":1,\"ep\":300,\"rare_ep\":20,\"limit\":1,\"amount\":1,\"name\":\"Iron Helmet\"}]}");
		AnswerTexts("CP_SHOP_BUY_FAILED", "The purchase was not completed.", "CP_SHOP_BUY_AFTER_MESSAGE", "You bought {0}.",
			"ITEM_SHOP_USE_STAMINA", "Stamina restored.", "TRADE_SHOP_REMAINING_LABEL", "{0} left",
			"TRADE_SHOP_NOT_ENOUGH_MESSAGE", "Not enough EP");
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{" + User + ",\"cp\":50,\"payCp\":30,\"freeCp\":20},\"characterInfo\":" + Character + "}");
		Answer("inventory/list", "{\"items\":[" + Drink + "]}");
		Answer("billing/list", "{\"billings\":[{\"productId\":\"cp_100\",\"storeType\":2,\"name\":\"100 CP\",\"description\":\"100 CP pack\",\"storePrice\":90,\"cp\":100,\"available\":true}]}");
		Host.LoadScene("Title");
		Host.Server.ClearRequests();
	}

	private void OpenShop(ShopHUD.Mode mode)
	{
		SceneSelector.LoadItemShop(mode);
		Engine.RunUntilIdle(600);
	}

	// What a button's message does (NGUI's UIButtonMessage sends its function to its target).
	private void Click(Component target, string function)
	{
		target.SendMessage(function);
		Engine.RunUntilIdle(600);
	}

	private void Yes<T>() where T : Component
	{
		Click(Object.FindObjectsOfType<T>().Last(), "OnYesClick");
	}

	[Fact]
	public void TheItemShopSellsAnItemForCpAndTheServerRefusesOneThePlayerCannotPay()
	{
		AnswerShop();
		Answer("shop/buy/item", "{\"userInfo\":{" + User + ",\"cp\":40},\"characterInfo\":" + Character + ",\"characterItems\":[{\"id\":201,\"masterItemCode\":9101,\"amount\":4}]}");
		OpenShop(ShopHUD.Mode.ItemShop);
		var cards = Object.FindObjectsOfType<ShopItemCard>().Where(c => c.data != null).ToArray();
		Assert.Equal(new[] { "Stamina Drink:10", "Iron Helmet:80" }, cards.Select(c => c.data.name + ":" + c.GetComponentsInChildren<UILabel>().First(l => l.name == "priceLabel").text));

		Click(cards[0], "OnBuyButton");
		Assert.Equal("40", Label("confirmDialog(Clone)/afterGoldLabel"));
		Yes<ShopConfirmDialog>();
		Assert.Contains("\"lineupCode\":1", Host.Server.Requests.Single(r => r.Path == "/shop/buy/item").Json);
		Assert.Equal("40", Label("headerPrefab(Clone)/cpLabel"));

		// The next purchase starts from the four drinks now owned.
		Click(cards[0], "OnBuyButton");
		Assert.Equal("4", Label("confirmDialog(Clone)/beforeAmountLabel"));
		Assert.Equal("5", Label("confirmDialog(Clone)/afterAmountLabel"));
		Yes<ShopConfirmDialog>();

		Answer("shop/buy/item", "{\"rpcError\":{\"errorType\":\"RETENTION\",\"code\":402,\"message\":\"Not enough CP\"}}");
		Click(cards[1], "OnBuyButton");
		Yes<ShopConfirmDialog>();
		Assert.Contains(Host.Labels(), l => l.Value == "Not enough CP");
		Assert.Equal("40", Label("headerPrefab(Clone)/cpLabel"));
	}

	[Fact]
	public void TheInventoryOpenedOnTheMenuUsesAndSellsAConsumableAndTheMenuShowsTheNewGold()
	{
		AnswerShop();
		Answer("inventory/use", "{\"characterInfo\":" + Character.Replace("\"stamina\":10", "\"stamina\":20") + "}");
		Answer("inventory/sell", "{\"price\":50}");
		Host.LoadScene("MainMenu");
		Host.Act("call:MainMenuHUD.LoadItemShop");
		var card = Object.FindObjectsOfType<InventoryItemCard>().Single(c => c.ItemInfo != null);
		Assert.Equal("3", Label("inventoryItemCardPrefab(Clone)/amountLabel"));

		Answer("inventory/list", "{\"items\":[" + Drink.Replace("3}", "2}") + "]}");
		Click(card, "OnUseButton");
		Yes<ShopConfirmDialog>();
		Assert.Contains("\"characterItemId\":201", Host.Server.Requests.Single(r => r.Path == "/inventory/use").Json);
		Assert.Contains(Host.Labels(), l => l.Value == "Stamina restored.");
		Assert.Equal("2", Label("inventoryItemCardPrefab(Clone)/amountLabel"));

		Answer("inventory/list", "{\"items\":[" + Drink.Replace("3}", "1}") + "]}");
		Click(Object.FindObjectsOfType<InventoryItemCard>().Single(c => c.ItemInfo != null), "OnSellButton");
		Yes<ShopConfirmDialog>();
		Assert.Contains("\"characterItemId\":201", Host.Server.Requests.Single(r => r.Path == "/inventory/sell").Json);
		Assert.Equal("1", Label("inventoryItemCardPrefab(Clone)/amountLabel"));
		Assert.Equal("1050", Label("headerPrefab(Clone)/goldLabel"));

		Click(Object.FindObjectOfType<ShopHUD>(), "OnPressReturnButton");
		Assert.Equal("1050", Label("MainMenuHUD/Header UI(Clone)/goldLabel"));
	}

	[Fact]
	public void TheCpShopListsTheProductsAndOnlyAPaidPurchaseGrantsCp()
	{
		AnswerShop();
		Answer("billing/consume_android", "{\"status\":2,\"productId\":\"cp_100\",\"userInfo\":{" + User + ",\"cp\":150,\"payCp\":130,\"freeCp\":20}}");
		OpenShop(ShopHUD.Mode.CPShop);
		var card = Object.FindObjectsOfType<ShopCpCard>().Single(c => c.Item != null);
		Assert.Equal("90", Label("shopCPCardPrefab(Clone)/priceLabel"));
		Assert.Equal("100 CP pack", Label("shopCPCardPrefab(Clone)/descriptionLabel"));

		Click(card, "OnBuyButton");
		Assert.Contains(Host.Labels(), l => l.Value == "The purchase was not completed.");
		Assert.DoesNotContain("/billing/consume_android", Sent());
		Assert.Equal("50", Label("headerPrefab(Clone)/cpLabel"));

		GoogleIAB.PayNextPurchase();
		Click(card, "OnBuyButton");
		Assert.Contains("signature", Host.Server.Requests.Single(r => r.Path == "/billing/consume_android").Json);
		Assert.Contains(Host.Labels(), l => l.Value == "You bought 100 CP.");
		Assert.Equal("150", Label("headerPrefab(Clone)/cpLabel"));
	}

	[Fact]
	public void TheCpInfoPanelShowsPaidFreeAndTotalCp()
	{
		AnswerShop();
		OpenShop(ShopHUD.Mode.Inventory);
		CpInfoHUDManager.ShowPanel();
		Engine.RunUntilIdle(600);

		Assert.Equal(new[] { "30", "20", "50" }, new[] { "payCpLabel", "freeCpLabel", "totalCpLabel" }.Select(name => Label("Cp Info(Clone)/" + name)));
	}

	[Fact]
	public void TheTradeShopExchangesEpForAnItemAndRefusesATradeThePlayerCannotAfford()
	{
		AnswerShop();
		Answer("trade_shop/log", "{\"transactionLogs\":[1]}");
		Answer("trade_shop/buy", "{\"userInfo\":{" + User.Replace("340", "240") + ",\"cp\":50},\"characterItems\":{\"id\":105,\"masterItemCode\":5101,\"amount\":1}}");
		Host.LoadScene("TradeShop");
		Assert.Equal("340", Label("goldTeeLabel"));
		Assert.Equal("12", Label("platinumTeeLabel"));
		var cards = Object.FindObjectsOfType<TradeShopItemCard>().Where(c => c.Data != null && c.gameObject.activeInHierarchy).ToArray();
		Assert.Equal(new[] { "Pro Cap", "Stamina Drink" }, cards.Select(c => c.Data.name));
		Assert.Equal("1 left", cards[0].GetComponentsInChildren<UILabel>().First(l => l.name == "remainingLabel").text);

		Click(cards[0], "OnTradeButtonClick");
		Assert.Equal(new[] { "340", "240" }, new[] { "beforeLabel2", "afterLabe2" }.Select(name => Label("confirmDialog/" + name)));
		Yes<TradeShopConfirmDialog>();
		Assert.Contains("\"lineupCode\":1", Host.Server.Requests.Single(r => r.Path == "/trade_shop/buy").Json);
		Assert.Equal("240", Label("goldTeeLabel"));
		cards = Object.FindObjectsOfType<TradeShopItemCard>().Where(c => c.Data != null && c.gameObject.activeInHierarchy).ToArray();
		Assert.Equal("0 left", cards.First(c => c.Data.code == 1).GetComponentsInChildren<UILabel>().First(l => l.name == "remainingLabel").text);

		Click(Object.FindObjectOfType<TradeShopController>(), "OnLimitedButtonClick");
		var helmet = Object.FindObjectsOfType<TradeShopItemCard>().Single(c => c.Data != null && c.gameObject.activeInHierarchy);
		Click(helmet, "OnTradeButtonClick");
		Assert.Contains(Host.Labels(), l => l.Value == "Not enough EP");
		Assert.Single(Sent(), "/trade_shop/buy");
	}
}
