/// <summary>
/// 対戦結果のアバターのアニメーション状態
/// </summary>
public enum AnimationStateID
{
	Win,
	Draw,
	Lose,
}
