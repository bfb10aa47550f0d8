/// <summary>
/// コード入力画面で入力するコードの種類
/// </summary>
public enum CodeType
{
	INVITE,
	SERIAL,
	PASS,
}
