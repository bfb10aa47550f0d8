/*
 * Shows one day of the login bonus calendar. SetInfo fills in the amount, day number, rarity
 * background and item icon from the day's data and keeps that data for later. Stamped marks an
 * earlier claimed day at once, and Stamp marks today.
 */
using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// ログインボーナス報酬スロットカードに関する処理
/// </summary>
public class DayRewardCard : MonoBehaviour
{
	#region fields

	[SerializeField]
	private GameObject stamp;

	[SerializeField]
	private UILabel daysLabel;

	[SerializeField]
	private UILabel amountLabel;

	[SerializeField]
	private UITexture itemIcon;

	[SerializeField]
	private UISprite itemBg;
		
	#endregion

	#region properties

	public LOGIN_BONUS_DATA loginBonusData { get; private set; }
	
	#endregion
	
	#region public methods

	/// <summary>
	/// このスロットに表示する報酬を設定
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetInfo(LOGIN_BONUS_DATA data)
	{
		loginBonusData = data;
		
		amountLabel.text = data.amount.ToString();
		daysLabel.text = TextManager.Format ("LOGIN_BONUS_DAYS", data.code.ToString ());
		
		// アイテムのレアリティを取得
		itemBg.spriteName
			= CharacterItemInfo.GetIconBackgroundSpriteName(data.GetItemData(), false);
		
		string iconPath = data.GetItemData().iconPath;
		ImageLoader.LoadItemIcon(iconPath, itemIcon);
	}

	/// <summary>
	/// 受取済みスロットにする
	/// </summary>
	public void Stamped()
	{
		this.itemIcon.shader = Shader.Find("Eagle/Grayscale");

		Transform particle = this.stamp.transform.FindChild("Particle System");
		if (particle != null) 
		{
			particle.gameObject.SetActive(false);
		}

		// Tweens are disabled before the stamp is shown, so earlier days appear stamped
		// immediately, with no animation or particle.
		this.stamp.GetComponent<TweenAlpha>().enabled = false;
		this.stamp.GetComponent<TweenScale>().enabled = false;
		
		this.stamp.SetActive(true);
	}

	/// <summary>
	/// 本日スロットにスタンプを押す
	/// </summary>
	public void Stamp()
	{
		this.itemIcon.shader = Shader.Find("Eagle/Grayscale");

		// Unlike Stamped, this leaves the stamp's tweens and particle child as they are.
		this.stamp.SetActive(true);
	}

	#endregion

}
