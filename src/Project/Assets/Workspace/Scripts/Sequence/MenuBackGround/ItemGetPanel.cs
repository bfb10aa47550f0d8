using UnityEngine;

using Solleren.Eagle.Network;

/// <summary>
/// ログインボーナスで取得したアイテムを紹介するパネルの制御.
/// </summary>
public class ItemGetPanel : MonoBehaviour
{
	#region fields

	/// <summary>
	/// アイテムアイコン
	/// </summary>
	[SerializeField]
	private UITexture itemIcon;

	/// <summary>
	/// アイテムアイコンの背景
	/// </summary>
	[SerializeField]
	private UISprite itemBg;

	/// <summary>
	/// アイテム名
	/// </summary>
	[SerializeField]
	private UILabel itemName;

	/// <summary>
	/// このパネルに設定されている演出
	/// </summary>
	[SerializeField]
	private UITweener tween;

	#endregion

	#region properties

	/// <summary>
	/// 演出再生中かどうか
	/// </summary>
	public bool isTweenPlaying
	{
		get{
			// LoginBonus ignores screen touches while this tween is enabled.
			return this.tween.enabled;
		}
	}
		
	#endregion

	#region public methods

	/// <summary>
	/// ログインボーナスのアイテム情報をセットする
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetInfo(LOGIN_BONUS_DATA data)
	{
		ITEM_DATA itemData = data.GetItemData ();
		
		// アイテムのレアリティを取得し、その色のパネルに設定
		itemBg.spriteName
			= CharacterItemInfo.GetIconBackgroundSpriteName(itemData, false);
				
		// アイコン画像
		string iconPath = itemData.iconPath;
		ImageLoader.LoadItemIcon(iconPath, itemIcon);

		// アイテムの個数も表示する
		this.itemName.text = string.Format ("{0} × {1}", itemData.name, data.amount);
	}

	#endregion
}
