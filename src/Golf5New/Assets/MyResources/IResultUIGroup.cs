/// <summary>
/// リザルト画面で一度に出し入れする UI のまとめ
/// </summary>
public interface IResultUIGroup
{
	void ShowAll();
	void HideAll();
}
