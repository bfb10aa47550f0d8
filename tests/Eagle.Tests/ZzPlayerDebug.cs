using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ZzPlayerDebug
{
	[Fact]
	public void D()
	{
		var log = new System.Text.StringBuilder();
		using (var host = new Player.Host(Path.Combine(Path.GetDirectoryName(Player.Host.FindSource()), "stubs", "GameServer", "data")))
		{
			host.LoadScene("Title");
			foreach (var a in new[] { "call:TitleController.OnGameStart", "call:noticeWebPanelPrefab(Clone).OnApprove", "call:Header UI(Clone).OnClickSubMenuButton", "click:Single Play", "call:Course1.OnSelectCourse", "call:Hole1.OnClick", "call:holeDetailDialog.OnPlayButton" })
				host.Act(a);
			host.Act("call:Controller.ShowSkillTable");
			foreach (var t in Object.FindObjectsOfType<SkillTableUI>()) { var x = t.transform; string path = ""; while (x != null) { path = x.name + "(" + x.gameObject.activeSelf + ")/" + path; x = x.parent; } log.AppendLine(path); }
			var c = GameObject.Find("Controller").GetComponent<GolfCourseController>();
			log.AppendLine("skills " + c.Player.UseableSkillList.Count + " mp " + c.Player.Mp);
		}
		File.WriteAllText("/tmp/pj/debug.txt", log.ToString());
	}
}
