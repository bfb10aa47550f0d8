/*
 * Fills one lineup preview panel from master data for a given item id. It loads the item's icon
 * and detail image, rank background and rarity sprites, name and cost, then shows exactly one of
 * two parameter layouts depending on whether the item has a skill. UpdateInfo is the only public
 * entry point. Labels and sprites set through the two private setters may be left unassigned in
 * the Inspector, because the setters skip null widgets.
 */
using UnityEngine;
using System;
using Eagle.UI;
using Sounds;
using Solleren.Eagle.Network;

public class GachaLineupDisplay : MonoBehaviour {

	[SerializeField] private UITexture itemCardTexture;

	[SerializeField]
	private UITexture itemIconTexture;
	
	[SerializeField] private UISprite rankBg;

	[SerializeField] private UISprite rankIcon;


	[SerializeField] private UILabel itemNameLabel;
	
	[SerializeField] private UILabel costLabel;
	
	[SerializeField] private GameObject paramWithSkillRoot;
	
	[SerializeField] private UILabel skillNameLabel;
	
	[SerializeField] private UILabel skillLvLabel;

	[SerializeField] private UITexture skillIcon;
	
	[SerializeField] private UISprite paramWithSkillIcon;
	
	[SerializeField] private UILabel paramWithSkillLabel;
	
	[SerializeField] private GameObject paramOneRoot;
	
	[SerializeField] private UILabel paramOneLabel;

	[SerializeField] private UISprite paramOneIcon;

	

	public void UpdateInfo( int itemId , int skillLv )
	{
		ITEM_DATA itemData = MasterDataManager.Instance.Get<ItemTable>().Get( itemId );

		ImageLoader.LoadItemIcon( itemData.iconPath , itemIconTexture );

		ImageLoader.LoadItemDetailImage( itemData.detailImagePath , itemCardTexture );

		SetSpriteName( rankBg , CharacterItemInfo.GetIconBackgroundSpriteName( itemData , false ) );
		SetSpriteName( rankIcon , CharacterItemInfo.GetRaritySpriteName( itemData ) );

		SetLabelText( itemNameLabel , itemData.name );

		SetLabelText( costLabel , itemData.cost.ToString() );
		
		// The two roots are switched as a pair, so exactly one layout is visible: the plain one
		// shows only the max parameter, and the skill one adds the skill name, level and icon.
		paramOneRoot.SetActive( !itemData.HasSkill );
		
		paramWithSkillRoot.SetActive( itemData.HasSkill );
		
		if ( itemData.HasSkill )
		{
			// The skill record is looked up only for items that have a skill, using the item's
			// skillCode.
			SKILL_DATA skillData = MasterDataManager.Instance.Get<SkillTable>().Get( itemData.skillCode );
			
			SetLabelText( skillNameLabel , skillData.name );
			
			// The level comes from the caller rather than from item or skill data, so the same
			// item can be previewed at any level.
			SetLabelText( skillLvLabel , skillLv.ToString() );
			
			ImageLoader.LoadSkillIcon( skillData.SpriteName , skillIcon );
			
			SetLabelText( paramWithSkillLabel , itemData.GetMaxParam().ToString() );
			
			SetSpriteName( paramWithSkillIcon , CharacterItemInfo.GetParamIconName( itemData.GetMainParamType() ) );

		}
		else
		{
			SetLabelText( paramOneLabel , itemData.GetMaxParam().ToString() );
			
			SetSpriteName( paramOneIcon , CharacterItemInfo.GetParamIconName( itemData.GetMainParamType() ) );
		}
		
	}

	private void SetLabelText( UILabel label , string text )
	{
		if ( label == null )
		{
			return;
		}

		label.text = text;
	}


	private void SetSpriteName( UISprite sprite , string name )
	{
		if ( sprite == null )
		{
			return;
		}
		
		sprite.spriteName = name;

		// A sprite is enabled only when it receives a non-empty name. If no background or rarity
		// sprite name comes back, nothing is drawn instead of the atlas's empty or previous
		// sprite.
		sprite.enabled = !String.IsNullOrEmpty( name );
	}

}
