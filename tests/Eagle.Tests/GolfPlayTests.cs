using System.Linq;
using Eagle;
using Solleren.Eagle.Network;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class GolfPlayTests : GameFixture
{
	// A par 3 and a par 2 of 150 m on course 1 and a par 3 with a wind of 8 m/s from the left, the curves, the ground parameters (no
	// randomness), a club with the PowerUpShot skill (+50 % power on a missed shot, 3 MP) and a few play points.
	private const string MasterData = "{\"$type\":\"MasterDataAsset\"," +
		"\"holeDataList\":[{\"code\":101,\"master_course_code\":1,\"hole_num\":1,\"category\":1,\"name\":\"Seaside 1\",\"par\":3,\"distance\":150.0}," +
		"{\"code\":102,\"master_course_code\":1,\"hole_num\":2,\"category\":1,\"name\":\"Seaside 2\",\"par\":2,\"distance\":150.0}," +
		"{\"code\":103,\"master_course_code\":1,\"hole_num\":3,\"category\":1,\"name\":\"Seaside 3\",\"par\":3,\"distance\":150.0," +
		"\"wind_direction_min\":90,\"wind_direction_max\":90,\"wind_force_min\":8,\"wind_force_max\":8}," +
		"{\"code\":104,\"master_course_code\":1,\"hole_num\":4,\"category\":1,\"name\":\"Seaside 4\",\"par\":3,\"distance\":30.0}]," +
		"\"shotCurveDataList\":[{\"code\":1,\"shotType\":0,\"level\":1,\"name\":\"Straight\"},{\"code\":2,\"shotType\":1,\"level\":1,\"angle\":5,\"additive\":1,\"name\":\"Hook\"},{\"code\":3,\"shotType\":2,\"level\":1,\"angle\":5,\"additive\":1,\"name\":\"Slice\"}]," +
		"\"courseGroundParamDataList\":[{\"code\":1,\"Default_shotPowerTorque_Min\":1,\"Default_shotPowerTorque_Max\":1,\"Tee_shotPowerTorque_Min\":1,\"Tee_shotPowerTorque_Max\":1,\"Fairway_shotPowerTorque_Min\":1,\"Fairway_shotPowerTorque_Max\":1}]," +
		"\"itemDataList\":[{\"code\":7001,\"name\":\"Power Driver\",\"skillCode\":1}]," +
		"\"skillDataList\":[{\"code\":1,\"name\":\"Power Up\",\"description\":\"\",\"skillA\":9,\"skillB\":0,\"skillALevel\":[{\"parameter1\":0,\"parameter2\":\"100|150|0\"}]," +
		"\"skillBLevel\":[{\"parameter1\":0,\"parameter2\":\"\"}],\"skillCommonLevel\":[{\"cost\":3,\"playPoint\":10}]}]," +
		"\"playPointDataList\":[{\"code\":1,\"key\":\"NICE_SHOT\",\"name\":\"Nice shot\",\"play_point_type\":0,\"play_points\":10},{\"code\":3,\"key\":\"GROUND_TYPE_FAIRWAY\",\"name\":\"Fairway\",\"play_point_type\":1,\"play_points\":5},{\"code\":2,\"key\":\"SCORE_0\",\"name\":\"Par\",\"play_point_type\":1,\"play_points\":50}]}";

	private bool loggedIn;

	private void StartHole(int holeCode = 101)
	{
		if (loggedIn)
		{
			LoadHole(holeCode);
			return;
		}
		loggedIn = true;
		AnswerLogin(MasterData);
		Answer("login/login", "{\"token\":\"t1\",\"userInfo\":{\"id\":1,\"selectedCharacterId\":2,\"tutorialStep\":700}," +
			"\"characterInfo\":{\"id\":2,\"name\":\"Golfer\",\"stamina\":10,\"maxStamina\":10,\"staminaRestoredAt\":\"2026-01-01 00:00:00\"}," +
			"\"characterEquipmentInfo\":{\"characterId\":2,\"head\":{\"attachPoint\":1},\"upperBody\":{\"attachPoint\":2},\"lowerBody\":{\"attachPoint\":3}," +
			"\"hands\":{\"attachPoint\":4},\"feet\":{\"attachPoint\":5},\"accessory\":{\"attachPoint\":7},\"hair\":{\"attachPoint\":11},\"face\":{\"attachPoint\":12}," +
			"\"club\":{\"attachPoint\":6,\"mainCharacterItem\":{\"id\":11,\"masterItemCode\":7001,\"amount\":1,\"level\":1,\"skillLevel\":1}}}}");
		System.IO.File.WriteAllText(System.IO.Path.Combine(Data, "assets", "PlayerParamMaster"), "{\"$type\":\"PlayerParamMasterAsset\",\"powerParamList\":[{\"level\":1}]," +
			"\"spinParamList\":[{\"level\":1,\"spinPowerLimit\":3}],\"stabilityParamList\":[{\"level\":1}],\"skillParamList\":[{\"level\":1,\"maxMp\":10,\"restoreMp\":1}]}");
		Answer("holes/start", "{\"started\":true,\"sessionKey\":\"s1\"}");
		Answer("holes/finish", "{\"rewardGold\":10,\"rewardExperience\":5,\"rewardGachaPoints\":0,\"characterInfo\":{\"id\":2,\"name\":\"Golfer\"}}");
		Host.LoadScene("Title");
		Host.Server.ClearRequests();
		LoadHole(holeCode);
	}

	// The hole as the hole select confirms it (with its wind), then the golf course.
	private void LoadHole(int holeCode)
	{
		var hole = new CharacterHoleInfo(2, holeCode, null, null);
		hole.InitWind();
		SharedObjectManager.Register(hole);
		Host.LoadScene("GolfCourse");
	}

	private static GolfCourseController Controller
	{
		get { return GameObject.Find("Controller").GetComponent<GolfCourseController>(); }
	}

	private static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Step();
		}
	}

	// Presses the gauge to start, again after powerFrames to set the power, and (not with the putter) once more when the
	// pointer is at the middle of the impact area; then runs until the ball has stopped.
	private ShotRecord Shoot(int powerFrames, float impactAngle = 154.5f)
	{
		return Shoot(Host, powerFrames, impactAngle);
	}

	internal static ShotRecord Shoot(Player.Host host, int powerFrames, float impactAngle = 154.5f)
	{
		ShotRecord result = null;
		System.Action<ShotRecord> finished = r => result = r;
		GolfEngine.onShotFinished += finished;
		var gauge = host.Find("shotGauge");
		UICamera.Press(gauge);
		Frames(powerFrames);
		UICamera.Press(gauge);
		var state = gauge.GetComponent<ShotGauge>();
		for (int i = 0; i < 600 && result == null && state.State != ShotGauge.GaugeState.WaitForSelectShotPosition; i++)
		{
			Engine.Step();
		}
		for (int i = 0; i < 600 && result == null && Mathf.Abs(state.PositionPointer.transform.localEulerAngles.z - impactAngle) > 1.5f; i++)
		{
			Engine.Step();
		}
		if (result == null)
		{
			UICamera.Press(gauge);
		}
		for (int i = 0; i < 60 * 60 && result == null; i++)
		{
			Engine.Step();
		}
		GolfEngine.onShotFinished -= finished;
		// the result shows for a second, then the next shot is prepared
		Frames(120);
		return result;
	}

	[Fact]
	public void AShotFromTheTeeFliesWithTheWindShownLandsAndShowsTheDistanceLeftAndAStrongerOneGoesFarther()
	{
		StartHole(103);
		var ball = Controller.Player.GolfBall;
		Assert.Equal(GolfClubEnum.Wood1, Controller.Player.CurrentClub.Club);
		// the wind display shows the hole's wind; the camera addresses the ball, follows the shot and addresses it again
		Assert.Equal(" 8 m", Label("WindDisplay/windVeocityLabel"));
		Assert.True(Host.Find("WindDisplay/windDirectionObject").activeSelf);
		var cameras = Object.FindObjectOfType<CameraSelector>();
		Assert.Equal("PlayerAddressCamera", cameras.ActiveCamera.name);
		var views = new System.Collections.Generic.List<CameraSelector.CameraMode>();
		cameras.onCameraChanged += views.Add;

		var weak = Shoot(40);

		Assert.Equal(new[] { CameraSelector.CameraMode.BallChase, CameraSelector.CameraMode.PlayerAddress }, views);
		Assert.Equal(1, weak.StrokeNumber);
		Assert.Equal(GroundType.Fairway, weak.GroundType);
		Assert.Equal(weak.ShotDistance, ball.transform.position.magnitude, 1);
		// the wind from the left carried the ball to the right
		Assert.True(ball.transform.position.x > 1f, ball.transform.position.ToString());
		int left = Mathf.RoundToInt(weak.RemainDistance.MeterToYard());
		Assert.Contains(Host.Labels(), label => label.Value == "[caf5a3]1H目    [fffad1]残り:" + left + "y");

		StartHole();
		var strong = Shoot(60);

		Assert.True(strong.ShotPower > weak.ShotPower);
		Assert.True(strong.ShotDistance > weak.ShotDistance + 20f, weak.ShotDistance + " then " + strong.ShotDistance);
	}

	[Fact]
	public void TheClubTableListsTheClubSetAndTheChosenClubCurveAndSpinChangeTheShot()
	{
		StartHole();
		var wood = Shoot(50);
		StartHole();

		UICamera.Press(Host.Find("clubSelectButton"));
		var table = Object.FindObjectOfType<ClubTableUI>();
		Assert.Equal(new[] { "Wood1", "Iron7", "PitchingWedge", "Putter" },
			table.GetComponentsInChildren<ClubSelectButton>().Select(b => b.name));
		Host.Act("click:Iron7");

		Assert.Equal(GolfClubEnum.Iron7, Controller.Player.CurrentClub.Club);
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("carryLabel") && label.Value == "140y");
		var iron = Shoot(50);
		Assert.Equal(GolfClubEnum.Iron7, iron.GolfClub);
		Assert.True(iron.ShotDistance < wood.ShotDistance - 20f, wood.ShotDistance + " then " + iron.ShotDistance);

		StartHole();
		UICamera.Press(Host.Find("curveTypeSelectButton"));
		var curves = Object.FindObjectOfType<CurveTypeTableUI>();
		Assert.Equal(new[] { "Straight", "Hook", "Slice" }, curves.GetComponentsInChildren<CurveTypeSelectReceiver>().Select(b => b.name));
		Host.Act("press:Slice");
		Assert.False(curves.gameObject.activeSelf);
		var slice = Shoot(50);
		Assert.Equal(ShotCurveTypeEnum.Slice, slice.ShotCurveType);
		Assert.True(Mathf.Abs(Controller.Player.GolfBall.transform.position.x) > 1f);

		// the back spin arrow chosen twice: the landing ball takes a spin of 2 and stops short of the plain shot
		StartHole();
		Host.Act("call:Spin Arrow Guide(Clone).SelectArrow=1");
		Host.Act("call:Spin Arrow Guide(Clone).SelectArrow=1");
		var spin = Shoot(50);
		Assert.Equal(new Vector2(0f, -1f), spin.SpinDirection);
		Assert.Equal(2, spin.SpinPower);
		Assert.True(spin.ShotDistance < wood.ShotDistance - 2f, wood.ShotDistance + " then " + spin.ShotDistance);
	}

	[Fact]
	public void OnTheGreenThePutterRollsTheBallAndWithinAMetreTheAutoPuttHolesOut()
	{
		StartHole(102);
		var grid = Host.Find("HeightGrid(Clone)");
		ShootAssisted();
		var player = Controller.Player;
		Assert.Equal(GroundType.Green, player.GolfBall.GroundType);
		Assert.Equal(GolfClubEnum.Putter, player.CurrentClub.Club);
		Assert.Equal(ShotGauge.ViewMode.Putter, Host.Find("shotGauge").GetComponent<ShotGauge>().View);
		Assert.True(Host.Find("lieDisplay/Panel/Root/Green").activeSelf);
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("ShotPowerRatio") && label.Value == "[70FDFF]100%[-]");
		Assert.False(grid.activeSelf);

		var putt = Shoot(95);
		Assert.Equal(GroundType.Green, putt.GroundType);
		Assert.True(putt.RemainDistance < 1f && putt.ShotDistance > 5f, putt.ShotDistance + " " + putt.RemainDistance);

		for (int i = 0; i < 600 && !Controller.HoleRecord.IsFinished(); i++)
		{
			Engine.Step();
		}
		var record = Controller.HoleRecord;
		Assert.True(record.IsFinished());
		Assert.Equal(3, record.StrokeCount);
		Assert.Equal(GolfClubEnum.Putter, record.GetLatestShotRecord().GolfClub);
	}

	[Fact]
	public void TheEquippedSkillIsListedAndUsingPowerUpShotSpendsMpAndMakesAMissedShotGoFartherThenTheMpRecovers()
	{
		StartHole();
		var player = Controller.Player;
		var skill = Assert.Single(player.UseableSkillList);
		Assert.Equal("Power Up", skill.Name);
		Assert.Equal(3, skill.GetCost());
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("mpLabel") && label.Value == "10");
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("mpMaxLabel") && label.Value == "/10");
		var missed = Shoot(40, 170f);
		Assert.Equal(ShotImpactType.NormalShot, missed.ShotImpactType);

		StartHole();
		// the empty skill button opens the table; a skill pressed there comes to the centre and shows its information
		Host.Act("press:skillSelectButton");
		Assert.Equal(new[] { 0, 1 }, Host.Find("Skill Table(Clone)/SkillTableRoot/Table/UIGrid").GetComponentsInChildren<SkillSelectReceiver>().Select(r => r.GetSkillCode()));
		Host.Act("press:Skill Table Button(Clone)");
		Frames(60);
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("skillNameLabel") && label.Value == "Power Up");
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("useMpLabel") && label.Value == "3");
		Host.Act("click:activateButton");
		Assert.Same(Controller.Player.UseableSkillList[0], Controller.Player.UseSkill);
		Assert.Contains(Host.Labels(), label => label.Key.EndsWith("mpLabel") && label.Value == "7");
		Assert.DoesNotContain(Host.Labels(), label => label.Key.EndsWith("skillNameLabel"));
		var powered = Shoot(40, 170f);

		Assert.Equal("Power Up", powered.SkillInfo.Name);
		Assert.True(powered.ShotDistance > missed.ShotDistance + 10f, missed.ShotDistance + " then " + powered.ShotDistance);
		// once the ball has stopped, the MP recovers by the skill power's restore (1), which the MP panel counts up
		Assert.Equal(8, Controller.Player.Mp);
		Assert.Equal("+1", Label("skillMpInfo/mpPlusLabel"));
		Assert.Equal("8", Label("skillMpInfo/mpLabel"));
	}

	[Fact]
	public void HolingOutRecordsTheScoreShowsItAndPostsFinishHole()
	{
		StartHole();
		for (int i = 0; i < 6 && !Controller.HoleRecord.IsFinished(); i++)
		{
			ShootAssisted();
		}
		var record = Controller.HoleRecord;
		Assert.True(record.IsFinished());
		Assert.Contains(Host.Labels(), label => label.Key == "Controller/Birdie(Clone)" && label.Value == "BIRDIE");
		Engine.RunUntilIdle(600);

		Assert.Equal(2, record.StrokeCount);
		Assert.Equal(-1, record.GetScore());
		var finish = Host.Server.Requests.Single(r => r.Path == "/holes/finish");
		Assert.Contains("\"strokeCount\":2", finish.Json);
		Assert.Contains("\"sessionKey\":\"s1\"", finish.Json);
		Assert.Same(record, SharedObjectManager.Get<HoleRecord>());
		Assert.Equal("SinglePlayResult", Application.loadedLevelName);
	}

	[Fact]
	public void AShotOutOfBoundsCostsAPenaltyFromTheSameSpotAndFiveOverParEndsTheHole()
	{
		StartHole();
		var ob = Shoot(100);

		Assert.Equal(GroundType.OutOfBound, ob.GroundType);
		Assert.Equal(2, Controller.HoleRecord.StrokeCount);
		Assert.Equal(GroundType.Tee, Controller.Player.GolfBall.GroundType);
		Assert.Equal(0f, Controller.Player.GolfBall.transform.position.z, 1);

		for (int i = 0; i < 3; i++)
		{
			Shoot(100);
		}
		Engine.RunUntilIdle(600);
		var finish = Host.Server.Requests.Single(r => r.Path == "/holes/finish");
		Assert.Contains("\"strokeCount\":8", finish.Json);
	}

	[Fact]
	public void AShotThatFliesOffTheCourseAndFallsEndsOutOfBoundsWithAPenalty()
	{
		StartHole(104);
		var fell = Shoot(100);

		Assert.NotNull(fell);
		Assert.Equal(GroundType.OutOfBound, fell.GroundType);
		Assert.Equal(2, Controller.HoleRecord.StrokeCount);
		Assert.Equal(0f, Controller.Player.GolfBall.transform.position.z, 1);
	}

	private ShotRecord ShootAssisted()
	{
		return ShootAssisted(Host);
	}

	// Presses for the power the shot assist suggests (the gauge fills at 0.6 a second, 0.4 with the putter), off the green a little
	// less, as the ball runs on after it lands.
	internal static ShotRecord ShootAssisted(Player.Host host)
	{
		var player = Controller.Player;
		float rate = player.CurrentClub.IsPutter() ? 0.4f : 0.6f;
		float power = Mathf.Clamp01(player.AssistedShotPower) * (player.CurrentClub.IsPutter() ? 1f : 0.85f);
		if (player.CurrentClub.IsPutter() && player.GolfBall.RemainDistance < 15f)
		{
			power /= 0.9f;
		}
		return Shoot(host, Mathf.Max(1, Mathf.RoundToInt(power / rate * 60f)));
	}
}
