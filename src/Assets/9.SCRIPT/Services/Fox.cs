using UnityEngine;

/// <summary>
/// 広告効果測定 (F.O.X) への送信。送る先はないのでログに残すだけ
/// </summary>
public static class Fox
{
	public static void SendStartSession()
	{
		Debug.Log("[FOX] start session");
	}

	public static void SendConversion()
	{
		Debug.Log("[FOX] conversion");
	}

	public static void SendPayment(int price)
	{
		Debug.Log("[FOX] payment " + price);
	}
}
