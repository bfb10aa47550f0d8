using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ユーザ情報
	/// </summary>
	[System.Serializable]
	public class UserInfo
	{
		/// <summary>
		/// ログイン時に送る端末情報
		/// </summary>
		public static string DeviceInfo
		{
			get { return System.Environment.OSVersion.ToString(); }
		}

		public int Id { get; set; }
		public string LoginId { get; set; }
		public int SelectedCharacterId { get; set; }
		public int TutorialStep { get; set; }
		public int Gold { get; set; }
		public int Ep { get; set; }
		public int RareEp { get; set; }
		public int Cp { get; set; }
		public int PayCp { get; set; }
		public int FreeCp { get; set; }
		public int GachaPoints { get; set; }
		public int RaidGachaTickets { get; set; }
		public int BoxGachaTickets { get; set; }
		public int NightmareKey { get; set; }
		public int CompositionRaritySetting { get; set; }
		public string InviteCode { get; set; }

		public static UserInfo Create(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new UserInfo();
			JsonData value;
			if (jsonData.TryGetValue("id", out value)) { d.Id = (int)value; }
			if (jsonData.TryGetValue("loginId", out value)) { d.LoginId = (string)value; }
			if (jsonData.TryGetValue("selectedCharacterId", out value)) { d.SelectedCharacterId = (int)value; }
			if (jsonData.TryGetValue("tutorialStep", out value)) { d.TutorialStep = (int)value; }
			if (jsonData.TryGetValue("gold", out value)) { d.Gold = (int)value; }
			if (jsonData.TryGetValue("ep", out value)) { d.Ep = (int)value; }
			if (jsonData.TryGetValue("rareEp", out value)) { d.RareEp = (int)value; }
			if (jsonData.TryGetValue("cp", out value)) { d.Cp = (int)value; }
			if (jsonData.TryGetValue("payCp", out value)) { d.PayCp = (int)value; }
			if (jsonData.TryGetValue("freeCp", out value)) { d.FreeCp = (int)value; }
			if (jsonData.TryGetValue("gachaPoints", out value)) { d.GachaPoints = (int)value; }
			if (jsonData.TryGetValue("raidGachaTickets", out value)) { d.RaidGachaTickets = (int)value; }
			if (jsonData.TryGetValue("boxGachaTickets", out value)) { d.BoxGachaTickets = (int)value; }
			if (jsonData.TryGetValue("nightmareKey", out value)) { d.NightmareKey = (int)value; }
			if (jsonData.TryGetValue("compositionRaritySetting", out value)) { d.CompositionRaritySetting = (int)value; }
			if (jsonData.TryGetValue("inviteCode", out value)) { d.InviteCode = (string)value; }
			return d;
		}
	}
}
