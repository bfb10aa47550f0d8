/*
 * Fills one card in the gacha lineup from a GACHA_LINEUP_DATA entry. The card shows the name,
 * cost, icon with its rarity background, the main and optional secondary parameter icons, either a
 * skill block or a max parameter block, a rarity-colored background and the lineup's total amount.
 * Load does all of this and must run before SetRemainNum, which reads Lineup.amount to color the
 * remaining count and shows the sold-out sign at zero. Load also passes the item and its initial
 * skill level to an InstantiateItemDetailDialog on the same GameObject, so that component must be
 * present. None of the serialized fields are null-checked, so every one must be assigned.
 */
using UnityEngine;
using Eagle.UI;
using Solleren.Eagle.Network;

public class GachaItemCard : UIBehaviour
{
	//-----------------------------------
	// インスペクタ拡張で使っている
	//-----------------------------------
	[SerializeField] private UILabel	itemName;						// アイテム名
    [SerializeField] private UILabel	cost;							// コスト
    [SerializeField] private UISprite	para1Sprite;					// パラメータアイコン１
    [SerializeField] private UISprite	para2Sprite;					// パラメータアイコン２
    [SerializeField] private GameObject	skillRoot;						// スキルの親
    [SerializeField] private UITexture	skillIcon;						// スキルアイコン
    [SerializeField] private UILabel	skillLevel;						// スキルレベル
    [SerializeField] private GameObject	maxParaRoot;					// パラメータの親
    [SerializeField] private UILabel	maxParaLabel;					// 最大パラメータ
	[SerializeField] private UITexture	itemIcon;						// アイテムアイコン
    [SerializeField] private UISprite	itemIconBackground;				// アイテムアイコン用の背景
    [SerializeField] private UILabel	gachaNow;						// ガチャの現在数
    [SerializeField] private UILabel	gachaTotal;						// ガチャの合計数
    [SerializeField] private GameObject	got;							// 完売サイン
	[SerializeField] private UISprite background;
	
	// ガチャの合計数のフォーマット
    [SerializeField] private string gachaTotalFormat = "/{0}";
	
	//-----------------------------------
	// プロパティ
	//-----------------------------------
	public GACHA_LINEUP_DATA	Lineup { get; private set; }	// ガチャデータ
    public ITEM_DATA			Item { get; private set; }		// アイテムデータ


	/// <summary>
	/// 読み込み
	/// </summary>
	public void Load( GACHA_LINEUP_DATA lineup )
	{
		// 渡されたデータをセット
		this.Lineup = lineup;
		// All the private setters below read this.Item and this.Lineup, so these two assignments
		// must come before them.
		this.Item   = lineup.Item;
		
		// 情報をセットする
		SetItemBaseInfo();
		SetItemIcon();
		SetParamIcon();
		SetSkillOrMaxParam();
		SetBackgroundColor();
		gachaTotal.text = string.Format( gachaTotalFormat , this.Lineup.amount );
		
		// 詳細画像をセット
		this.gameObject.GetComponent<InstantiateItemDetailDialog>().SetItemData( this.Item , this.Lineup.initial_skill_level );
	}


	/// <summary>
	/// アイテムのアイコンをセット
	/// </summary>
	private void SetItemIcon()
	{
		// 画像
		ImageLoader.LoadItemIcon( this.Item.iconPath , this.itemIcon );
		
		// background
		this.itemIconBackground.spriteName = CharacterItemInfo.GetIconBackgroundSpriteName( this.Item , false );
	}
	
	
	/// <summary>
	/// 基礎情報をセット
	/// </summary>
	private void SetItemBaseInfo()
	{
		this.itemName.text = this.Item.name;
		this.cost.text     = this.Item.cost.ToString();
	}


	/// <summary>
	/// 主要能力のSpriteNameをセット
	/// </summary>
	private void SetParamIcon()
	{
		this.para1Sprite.spriteName = CharacterItemInfo.GetParamIconName( Item.GetMainParamType() );
		ATTACH_POINT subType = Item.GetSubParamType();
		// NONE means the item has no secondary stat. In that case the second icon's GameObject is
		// deactivated instead of being given a sprite name.
		if( subType != ATTACH_POINT.NONE ) {
			//アイテムに副ステータスがあるので、副ステータスのスプライト情報をセット
			this.para2Sprite.spriteName = CharacterItemInfo.GetParamIconName( subType );
		} else {
			//アイテムに副ステータスがないので、画面から隠す
			this.para2Sprite.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// スキルか最大パラメータのどちらかをセットする
	/// </summary>
	private void SetSkillOrMaxParam()
	{
		// 棍棒、アクセサリーのとき、最大パラメータを表示、それ以外はスキルを表示
		ATTACH_POINT attachPoint = (ATTACH_POINT)Item.attachPoint;
		// Clubs and accessories show the max parameter. Every other attach point shows the skill
		// block, even when the item has no skill data.
		if( attachPoint == ATTACH_POINT.CLUB || attachPoint == ATTACH_POINT.ACCESSORY ) {
			// スキルを非表示、最大パラメータを表示
			this.skillRoot.SetActive(false);
			this.maxParaRoot.SetActive(true);
			
			// 最大パラ
			this.maxParaLabel.text = Item.GetMaxParam().ToString();	// 最大パラメータ
		} else {
			// スキルを表示、最大パラメータを非表示
			this.skillRoot.SetActive(true);
			this.maxParaRoot.SetActive(false);

			// 初期レベルスキルのパラメータをセット
			SKILL_DATA skillData = Item.GetSkillData();
			// Without skill data the skill root stays active but its icon and level are hidden, so
			// the block appears empty.
			if (skillData != null) {
				ImageLoader.LoadSkillIcon( skillData.SpriteName , this.skillIcon );
				// The level shown is the lineup's initial skill level, the same value Load passes
				// to the detail dialog.
				this.skillLevel.text  = this.Lineup.initial_skill_level.ToString();
			} else {
				this.skillIcon. gameObject.SetActive(false);
				this.skillLevel.gameObject.SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// 背景色をセットする
	/// </summary>
	private void SetBackgroundColor()
	{
		// The card background color depends only on the item's rarity, through GachaColor.
		this.background.color = GachaColor.GetBGColor( Item.rarity );
	}
	
	
	/// <summary>
	/// 在庫をセットする
	/// </summary>
	public void SetRemainNum( int num )
	{
		this.gachaNow.text  = num.ToString();
		// The count's color is chosen by GachaColor from the remaining number compared with the
		// lineup total, for example 3 remaining out of 50.
		this.gachaNow.color = GachaColor.Get( num, Lineup.amount );
		// The sold-out sign appears only when exactly zero remain.
		this.got.SetActive( num == 0 );
	}

}
