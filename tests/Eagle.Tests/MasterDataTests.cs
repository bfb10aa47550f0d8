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
}
