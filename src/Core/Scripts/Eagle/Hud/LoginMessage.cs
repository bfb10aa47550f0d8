/// <summary>
/// ログイン後のお知らせを、このログインで表示し終えたか
/// </summary>
public static class LoginMessage
{
	public static bool Done { get; set; }
}
