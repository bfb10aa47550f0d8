/// <summary>
/// チーム画面 (TeamMainPanel) の表示モード
/// </summary>
public enum TeamUIMode
{
	// 所属チームの情報
	INFO,
	// 他のチーム (検索・おすすめ)
	OTHER,
	// チーム作成
	NEW,
	// 加入申請の一覧
	REQUEST,
}
