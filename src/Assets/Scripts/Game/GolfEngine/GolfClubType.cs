/// <summary>
/// ゴルフクラブの分類（ウッド、ロングアイアン、ショートアイアン、ウェッジ、パター）
/// </summary>
public enum GolfClubType
{
	Wood,
	LongIron,
	ShortIron,
	PitchingWedge,
	SandWedge,
	Putter,
}
