/// <summary>
/// ゴルフクラブ（W1〜W3, I2〜I9, PW, SW, PT）
/// </summary>
public enum GolfClubEnum
{
	Wood1,
	Wood2,
	Wood3,
	Iron2,
	Iron3,
	Iron4,
	Iron5,
	Iron6,
	Iron7,
	Iron8,
	Iron9,
	PitchingWedge,
	SandWedge,
	Putter,
}
