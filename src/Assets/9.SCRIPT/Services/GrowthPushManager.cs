/// <summary>
/// プッシュ通知 (GrowthPush) の初期化
/// </summary>
public static class GrowthPushManager
{
	public static bool IsInitialized { get; private set; }

	public static void Initialize()
	{
		IsInitialized = true;
	}
}
