using UnityEngine;
using Eagle;

/// <summary>
/// タップでショップを CP 購入の画面で開く
/// </summary>
public class TapToCpShop : MonoBehaviour
{
	public void OnClick()
	{
		SceneSelector.LoadItemShop(ShopHUD.Mode.CPShop, null, ShopHUD.DepthMode.None);
	}
}
