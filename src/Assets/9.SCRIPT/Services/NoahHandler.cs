using UnityEngine;

/// <summary>
/// 広告 (Noah) の窓口。バナーの表示状態と接続状態を持つ
/// </summary>
public class NoahHandler
{
	private static NoahHandler instance;

	public static NoahHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NoahHandler();
			}
			return instance;
		}
	}

	public bool IsBannerShown { get; private set; }

	public bool IsConnected { get; private set; }

	public void ShowBanner()
	{
		IsBannerShown = true;
	}

	public void CloseBanner()
	{
		IsBannerShown = false;
	}

	public void Connect()
	{
		IsConnected = true;
	}

	public bool IsOfferEnabled
	{
		get { return IsConnected; }
	}

	public bool IsOfferShown { get; private set; }

	public void ShowOffer()
	{
		IsOfferShown = true;
	}
}
