/// <summary>
/// 試練イベントでのチームメンバーの進行状況 (画面表示用)
/// </summary>
public class TrialMemberStageInfo
{
	public Solleren.Eagle.Network.CharacterInfo characterInfo;
	public int stageNumber;
	public int trophyCount;
	public int rank;
}
