/*
 * Banner row holding a banner kind, an image name and a target scene name.
 */
using System;

[System.Serializable]
public class INFORMATION_BANNER_DATA : DATA
{
	public enum BannerType
	{
		Home,
		TradeShop,
	}
	
	public BannerType bannerType;
	public string imageName;
	public string sceneName;
}
