/// <summary>
/// 画面から開くページの URL (UrlManager のキーから引く)
/// </summary>
public static class URLs
{
	public static string WelsazaLoginPageURL()
	{
		return UrlManager.GetWebViewUrl("WELSAZA_LOGIN");
	}
}
