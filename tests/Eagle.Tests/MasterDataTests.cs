using System.Linq;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class MasterDataTests : GameFixture
{
	[Fact]
	public void ATableReadFromItsCsvAnswersByCodeAndInOrder()
	{
		var table = new CourseTable();
		table.LoadFromField();

		Assert.Equal(new[] { 1, 2 }, table.All().Select(c => c.code));
		Assert.Equal("Forest Hills", table.Get(2).name);
		Assert.Equal(-24, table.Get(1).holeLabelOffsetY);
	}

	[Fact]
	public void TheMasterDataAssetsListsBecomeTheTablesTheManagerAnswers()
	{
		var asset = ScriptableObject.CreateInstance<MasterDataAsset>();
		asset.ReadCourseTable();
		MasterDataManager.Instance.SetMasterData(asset);

		var table = MasterDataManager.Instance.Get<CourseTable>();
		Assert.Equal(new[] { "Seaside Links", "Forest Hills" }, table.All().Select(c => c.name));
		Assert.Equal(12, table.Get(1).holeMedalOffsetX);
		Assert.Empty(MasterDataManager.Instance.Get<ItemTable>().All());
	}
}
