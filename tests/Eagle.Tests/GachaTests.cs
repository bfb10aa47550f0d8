using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class GachaTests : GameFixture
{
	const string Master = "{\"$type\":\"MasterDataAsset\"," +
		"\"gachaDataList\":[{\"code\":1,\"sister_message\":\"Points gacha\"},{\"code\":2,\"sister_message\":\"CP gacha\"},{\"code\":3,\"sister_message\":\"Box gacha\"}]," +
		"\"gachaDrawTypeDataList\":[{\"code\":11,\"master_gacha_code\":1,\"gacha_type_name\":\"Points x1\",\"cost_type\":0,\"cost_value\":100,\"draw_count\":1}," +
		"{\"code\":22,\"master_gacha_code\":2,\"gacha_type_name\":\"CP x11\",\"cost_type\":1,\"cost_value\":300,\"draw_count\":11}," +
		"{\"code\":31,\"master_gacha_code\":3,\"gacha_type_name\":\"Box x1\",\"cost_type\":3,\"cost_value\":1,\"draw_count\":1}]," +
		"\"gachaLineupDataList\":[{\"code\":301,\"master_gacha_code\":3,\"master_item_code\":5001,\"amount\":1},{\"code\":302,\"master_gacha_code\":3,\"master_item_code\":5002,\"amount\":3}]," +
		"\"itemDataList\":[{\"code\":5001,\"itemType\":1,\"name\":\"Eagle Driver\",\"rarity\":5,\"attachPoint\":7},{\"code\":5002,\"itemType\":1,\"name\":\"Tour Cap\",\"rarity\":3,\"attachPoint\":1}]}";

	private void Open(int gachaCode = 0)
	{
		LogIn();
		Eagle.SceneSelector.LoadGacha(gachaCode);
		// The gacha panel springs to the centred gacha.
		Host.Act("wait:120");
	}

	private void LogIn()
	{
		AnswerLogin(Master);
		AnswerTexts("PRESENT_TYPE_GOLD", "{0} Gold");
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700,\"gold\":900,\"cp\":50," +
			"\"gachaPoints\":300,\"raidGachaTickets\":4,\"boxGachaTickets\":2},\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"gender\":1}}");
		Answer("users/flags", "{\"userFlags\":[]}");
		Answer("gacha/box_status", "{\"boxTotal\":[0,0,0,3,0,1],\"boxContents\":[0,0,0,2,0,1]}");
		Host.LoadScene("Title");
		Host.Server.ClearRequests();
	}

	private string Label(string pathEnd)
	{
		return Host.Labels().Last(l => l.Key.EndsWith(pathEnd)).Value;
	}

	[Fact]
	public void TheGachaSceneListsTheGachasAndShowsTheUsersPoints()
	{
		Open();

		Assert.Equal(new[] { 1, 2, 3 }, Object.FindObjectsOfType<Gacha>().Where(g => g.GachaData != null).Select(g => g.GachaCode).OrderBy(c => c));
		Assert.Equal("Points gacha", Label("GachaHUD/sisters/message"));
		Assert.Equal("300", Label("GachaHUD/pointsPanel/gachaPointsLabel"));
		Assert.Equal("50", Label("GachaHUD/pointsPanel/cpLabel"));
		Assert.Equal("4", Label("GachaHUD/pointsPanel/ticketLabel"));
		Assert.Equal("2", Label("GachaHUD/pointsPanel/boxTicketLabel"));
		Assert.Equal("2", Label("BoxGacha/BoxRarity3/contentsLabel"));
		Assert.Contains("/gacha/box_status", Sent());
	}

	[Fact]
	public void TheGachaSceneCentresTheDefaultGacha()
	{
		Open(2);

		Assert.Equal("CP gacha", Label("GachaHUD/sisters/message"));
	}

	[Fact]
	public void ADrawTheUserCanPayForShowsTheDrawnItems()
	{
		Answer("gacha/execute", "{\"itemList\":[{\"id\":9,\"masterItemCode\":5002,\"amount\":1}]}");
		Open();
		Host.Act("call:NormalGacha.OnGachaButton");
		Host.Act("call:NormalGacha.OnOnceButton");

		Assert.Equal("{\"characterId\":2,\"gachaCode\":1,\"gachaDrawTypeCode\":11}", Host.Server.Requests.Single(r => r.Path == "/gacha/execute").Json);
		Assert.Equal("GachaResult", Application.loadedLevelName);
		Assert.Equal("Tour Cap", Label("Rare3(Clone)/itemNameLabel"));
		Assert.Equal(200, WebAPIManager.GetInstance().UserInfo.GachaPoints);
	}

	[Fact]
	public void ADrawTheUserCannotPayForIsNotSent()
	{
		Open();
		Host.Act("call:RareGacha.OnElevenButton");

		Assert.DoesNotContain("/gacha/execute", Sent());
		Assert.Equal("Gacha", Application.loadedLevelName);
		Assert.NotNull(Object.FindObjectOfType<YesNoDialogPanel>());
	}

	[Fact]
	public void TheBoxDetailShowsTheLineupWithWhatIsLeftAndTheResetRefillsIt()
	{
		Answer("gacha/box_contents", "{\"boxContents\":[301,302,302]}");
		Answer("gacha/box_reset", "{\"reset\":true}");
		Open();
		Host.Act("call:BoxGacha.OnDetailButton");

		Assert.Equal("Eagle Driver", Label("BoxSeries5/table/cardPrefab(Clone)/itemName"));
		Assert.Equal("Tour Cap", Label("BoxSeries3/table/cardPrefab(Clone)/itemName"));
		Assert.Equal("2", Label("BoxSeries3/table/cardPrefab(Clone)/gachaNow"));

		Host.Server.ClearRequests();
		Host.Act("call:BoxGachaResetButton.OnClick");
		Assert.Empty(Sent());
		Object.FindObjectsOfType<YesNoDialogPanel>().Single(d => d.Title == "BOX_GACHA_RESET_TITLE").OnYesClick();
		Engine.RunUntilIdle(600);

		Assert.Equal(new[] { "/gacha/box_reset", "/gacha/box_status" }, Sent());
		Assert.Equal("3", Label("BoxSeries3/table/cardPrefab(Clone)/gachaNow"));
	}

	[Fact]
	public void TheHistoryShowsTheGachaLogAPageAtATime()
	{
		Answer("gacha/log", "{\"gachaLog\":[{\"id\":1,\"masterGachaDrawTypeCode\":22,\"masterItemCode\":5001,\"createdAt\":\"2026-12-08 12:00:00\"}],\"pages\":2}");
		Open();
		Host.Act("call:GachaHUD.OnHistoryButton");

		Assert.Equal("12/08 12:00  CP x11  Eagle Driver", Label("historyDialog/table/rowPrefab(Clone)"));
		Assert.Equal("1/2", Label("historyDialog/pageNumberLabel"));

		Host.Act("call:historyDialog.OnNextButton");
		Assert.Equal("{\"characterId\":2,\"page\":2}", Host.Server.Requests.Last(r => r.Path == "/gacha/log").Json);
		Assert.Equal("2/2", Label("historyDialog/pageNumberLabel"));
	}

	[Fact]
	public void ThePresentBoxListsPresentsAndReceivingUpdatesTheHeader()
	{
		Answer("present_box/list", "{\"items\":[{\"id\":71,\"presentType\":1,\"masterItemCode\":5002,\"amount\":1,\"title\":\"Bonus\",\"createdAt\":\"2026-12-09 10:00:00\",\"expiredAt\":\"indefinite\"}," +
			"{\"id\":72,\"presentType\":3,\"amount\":500,\"title\":\"Reward\",\"createdAt\":\"2026-12-10 08:00:00\",\"expiredAt\":\"indefinite\"}],\"allPresentCount\":2,\"pages\":2}");
		string user = "\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"gold\":1400,\"cp\":70}";
		Answer("present_box/receive", "{\"receivedIds\":[72],\"pages\":1," + user + "}");
		Answer("present_box/all_receive", "{\"receivedIds\":[71],\"pages\":1," + user + "}");
		LogIn();
		Eagle.SceneSelector.LoadPresentBox();
		Engine.RunUntilIdle(600);

		var titles = Host.Labels().Where(l => l.Key.EndsWith("titleLabel")).Select(l => l.Value).ToArray();
		Assert.Equal(new[] { "Bonus", "Reward" }, titles);
		Assert.Equal(new[] { "Tour Cap × 1", "500 Gold" }, Host.Labels().Where(l => l.Key.EndsWith("itemNameLabel")).Select(l => l.Value));
		Assert.Equal("1/2", Label("pageNumberLabel"));

		var gold = Object.FindObjectsOfType<PresentBoxItemCard>().Single(c => c.PresentInfo.Id == 72);
		UICamera.Click(gold.gameObject);
		Engine.RunUntilIdle(600);
		Assert.Equal("{\"characterId\":2,\"presentIds\":[72]}", Host.Server.Requests.Single(r => r.Path == "/present_box/receive").Json);
		Assert.Equal("1400", Label("headerPrefab(Clone)/goldLabel"));
		Assert.Equal("70", Label("headerPrefab(Clone)/cpLabel"));

		Host.Act("call:buttonPanelPrefab(Clone).OnOtherButton");
		Assert.Equal("{\"characterId\":2,\"receiveTypeCode\":2}", Host.Server.Requests.Single(r => r.Path == "/present_box/all_receive").Json);

		Host.Act("call:presentBoxPrefab(Clone).OnNextButton");
		Assert.Equal("{\"characterId\":2,\"page\":2}", Host.Server.Requests.Last(r => r.Path == "/present_box/list").Json);
		Assert.Equal("2/2", Label("pageNumberLabel"));
	}
}
