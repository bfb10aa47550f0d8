using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// Rewards for installing other apps: a web page's "InviteAppStore" message applies the reward of its id.
/// </summary>
public static class AppRewardManager
{
	public static void Apply(string appRewardCode)
	{
		var webAPI = WebAPIManager.GetInstance().WebAPI;
		webAPI.StartTask(webAPI.Interface.ApplyUserAppRewardAsync(int.Parse(appRewardCode)));
	}
}
