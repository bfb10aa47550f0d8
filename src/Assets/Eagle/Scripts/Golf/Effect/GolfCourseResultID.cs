/// <summary>
/// ホール終了時の演出の種類（スコア名と対戦の勝敗）
/// </summary>
public enum GolfCourseResultID
{
	HoleInOne,
	Condor,
	Albatross,
	Eagle,
	Birdie,
	Par,
	Bogey,
	DoubleBogey,
	TripleBogey,
	Puls4,
	Plus5,
	Plus6,
	Plus7,
	Plus8,
	Plus9,
	Win,
	Draw,
	Lose,
}
