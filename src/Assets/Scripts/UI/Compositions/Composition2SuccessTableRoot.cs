/*
 * Shows the success table after a composition: from a CompositionResultInfo it fills in the item
 * card, equipment level, main and sub parameters and skill, then animates the level bar. Awake
 * caches every widget by child path. SetCompositionResultInfo loads the data and primes
 * startLevel, endLevel, loopCountRemain and the fill amounts, which Animation then uses up once
 * per LateUpdate. Each full bar stands for one level gained and replays the parameter tweeners,
 * the banner on successEffectRoot and a jingle; after that the bar fills to the leftover
 * experience fraction. Skip drives the same routine to its last frame, and Playing reports whether
 * that end has been reached.
 */
using UnityEngine;
using Solleren.Eagle.Network;


public class Composition2SuccessTableRoot : MonoBehaviour {

	/// <summary>
	/// Assigned in the Inspector. Animation calls StartLvUpBannerTween on it at every level gained,
	/// so it has to be set before any result with a level gain plays.
	/// </summary>
	public Composition2SuccessEffectRoot successEffectRoot;
	/// <summary>
	/// Parent of all the widgets below; every lookup in Awake resolves its path from here.
	/// </summary>
	private GameObject celectRootObj;
	private UITweener rootTweener;
	private UISprite iconBgSpr;
	private UISprite iconRankSpr;
	private UITexture itemIconTex;
	private UILabel itemNameLabel;
	private GameObject equipRootObj;
	private UILabel equipLvValueLabel;
	private UILabel equipLvUpLabel;
	private UILabel equipLvUpValueLabel;
	private UISprite equipArrowSpr;
	private UISprite equipNextLvBarSpr;
	private UILabel equipNextValueLabel;
	/// <summary>
	/// Tweeners under the equip root, restarted together by StartParamTweeners at each level
	/// gained; the parameter and skill arrays below are used the same way.
	/// </summary>
	private UITweener[] equipTweeners;
	private GameObject parameter1RootObj;
	private UISprite parameter1Icon;
	private UILabel parameter1ParaNameLabel;
	private UILabel parameter1BeforeParaLabel;
	private UILabel parameter1UpParaLabel;
	private UISprite parameter1ArrowSpr;
	private UITweener[] parameter1Tweeners;
	private GameObject parameter2RootObj;
	private UISprite parameter2Icon;
	private UILabel parameter2ParaNameLabel;
	private UILabel parameter2BeforeParaLabel;
	private UILabel parameter2UpParaLabel;
	private UISprite parameter2ArrowSpr;
	private UITweener[] parameter2Tweeners;
	private GameObject skillRootObj;
	private UILabel	skillNameLabel;
	private UILabel	skillBeforeLvValueLabel;
	private UILabel	skillUpLvLabel;
	private UILabel	skillUpLvValueLabel;
	private UISprite skillArrowSpr;
	private UITweener[] skillTweeners;

	/// <summary>
	/// Kept so that Animation can read levelUpParams for the level being shown.
	/// </summary>
	private CompositionResultInfo resultInfo;

	private UITexture skillIconTexture;


	/// <summary>
	/// Bar sweeps still to play before the final partial fill. It counts down to 0 during level-ups
	/// and is set to -1 when the final fill finishes, which makes Animation return at once.
	/// </summary>
	private int loopCountRemain;



	/// <summary>
	/// Levels before and after the composition. Their difference seeds loopCountRemain and decides
	/// whether the arrow and level-up labels are shown.
	/// </summary>
	private int startLevel;
	private int endLevel;
	/// <summary>
	/// Fill gained per second, so one full bar takes one second and a gain of three levels takes
	/// about three seconds plus the final partial fill.
	/// </summary>
	private const float fillPerSec = 1.0f;
	/// <summary>
	/// Always 0 here, since every level sweep and the final fill start from an empty bar.
	/// </summary>
	private float startFillAmount;
	/// <summary>
	/// Target of the last partial fill: the ratio of remaining to needed experience, or 1 at the
	/// level cap.
	/// </summary>
	private float endFillAmount;
	private float currentFillAmount;
	
	private void Awake ()
	{
		// FindChild returns null for a missing path, and the following .gameObject then throws, so
		// these child names must match the prefab hierarchy exactly.
		celectRootObj = transform.FindChild ("Success Celect Root").gameObject;
		rootTweener = gameObject.GetComponent<UITweener> ();

		iconBgSpr			= celectRootObj.transform.FindChild ("Success ItemCard/Success Icon Bg").gameObject.GetComponent<UISprite>();
		iconRankSpr			= celectRootObj.transform.FindChild ("Success ItemCard/Success Icon Rank").gameObject.GetComponent<UISprite>();
		itemIconTex			= celectRootObj.transform.FindChild ("Success ItemCard/Success Item Icon").gameObject.GetComponent<UITexture>();
		itemNameLabel		= celectRootObj.transform.FindChild ("Success ItemCard/Success Item Name Label").gameObject.GetComponent<UILabel>();

		equipRootObj		= celectRootObj.transform.FindChild ("Success Equip Root").gameObject;
		equipLvValueLabel	= celectRootObj.transform.FindChild ("Success Equip Root/Success Equip Lv Value Label").gameObject.GetComponent<UILabel>();
		equipLvUpLabel		= celectRootObj.transform.FindChild ("Success Equip Root/Success Equip Lv Up Label").gameObject.GetComponent<UILabel>();
		equipLvUpValueLabel	= celectRootObj.transform.FindChild ("Success Equip Root/Success Equip Lv Up Value Label").gameObject.GetComponent<UILabel>();
		equipArrowSpr		= celectRootObj.transform.FindChild ("Success Equip Root/Success Equip Arrow").gameObject.GetComponent<UISprite>();
		equipNextLvBarSpr	= celectRootObj.transform.FindChild ("Success Equip Root/Success Equip Next Lv Bar").gameObject.GetComponent<UISprite>();
		equipNextValueLabel	= celectRootObj.transform.FindChild ("Success Equip Root/Success Equip Next Value Label").gameObject.GetComponent<UILabel>();
		// GetComponentsInChildren without includeInactive also returns components on the root
		// itself but skips inactive objects, so tweeners on objects that are inactive at Awake
		// time are never restarted.
		equipTweeners		= equipRootObj.GetComponentsInChildren<UITweener> ();
		
		parameter1RootObj		= celectRootObj.transform.FindChild ("Success Parameter1 Root").gameObject;
		parameter1Icon			= celectRootObj.transform.FindChild ("Success Parameter1 Root/Success Parameter1 Icon").gameObject.GetComponent<UISprite>();
		parameter1ParaNameLabel	= celectRootObj.transform.FindChild ("Success Parameter1 Root/Success Parameter1 ParaName Label").gameObject.GetComponent<UILabel>();
		parameter1BeforeParaLabel	= celectRootObj.transform.FindChild ("Success Parameter1 Root/Success Parameter1 Before Para").gameObject.GetComponent<UILabel>();
		parameter1UpParaLabel		= celectRootObj.transform.FindChild ("Success Parameter1 Root/Success Parameter1 Up Para Label").gameObject.GetComponent<UILabel>();
		parameter1ArrowSpr			= celectRootObj.transform.FindChild ("Success Parameter1 Root/Success Parameter1 Arrow").gameObject.GetComponent<UISprite>();
		parameter1Tweeners			= parameter1RootObj.GetComponentsInChildren<UITweener> ();


		parameter2RootObj		= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Parameter2 Root").gameObject;
		parameter2Icon			= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Parameter2 Root/Success Parameter2 Icon").gameObject.GetComponent<UISprite>();
		parameter2ParaNameLabel	= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Parameter2 Root/Success Parameter2 ParaName Label").gameObject.GetComponent<UILabel>();
		parameter2BeforeParaLabel	= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Parameter2 Root/Success Parameter2 Before Para").gameObject.GetComponent<UILabel>();
		parameter2UpParaLabel		= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Parameter2 Root/Success Parameter2 Up Para Label").gameObject.GetComponent<UILabel>();
		parameter2ArrowSpr			= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Parameter2 Root/Success Parameter2 Arrow").gameObject.GetComponent<UISprite>();
		parameter2Tweeners			= parameter2RootObj.GetComponentsInChildren<UITweener> ();
		
		skillRootObj			= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Skill Root").gameObject;
		skillNameLabel			= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Skill Root/Success Skill Name").gameObject.GetComponent<UILabel>();
		skillBeforeLvValueLabel	= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Skill Root/Success Skill Before LvValue Label").gameObject.GetComponent<UILabel>();
		skillUpLvLabel			= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Skill Root/Success Skill Up Lv Label").gameObject.GetComponent<UILabel>();
		skillUpLvValueLabel		= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Skill Root/Success Skill Up LvValue Label").gameObject.GetComponent<UILabel>();
		skillArrowSpr			= celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Skill Root/Success Skill Arrow").gameObject.GetComponent<UISprite>();
		skillTweeners			= skillRootObj.GetComponentsInChildren<UITweener> ();

		skillIconTexture = celectRootObj.transform.FindChild ("Success Change Parameter Root/Success Skill Root/Success Skill Root/Success Skill Icon").gameObject.GetComponent<UITexture>();
	}


	/// <summary>
	/// Restarts every tweener in the four groups from its start. ResetToBeginning rewinds it,
	/// Sample applies that start pose in the same frame so nothing is drawn in the old end pose,
	/// and Play(true) runs it forward. Animation calls this once per level gained.
	/// </summary>
	private void StartParamTweeners()
	{
		var tweeners = this.equipTweeners;
		
		foreach (var t in tweeners)
		{
			t.enabled = true;
			t.ResetToBeginning();
			t.Sample(t.tweenFactor, isFinished: false);
			t.Play(true);
		}

		var ptweeners = this.parameter1Tweeners;
		
		foreach (var _t in ptweeners)
		{
			_t.enabled = true;
			_t.ResetToBeginning();
			_t.Sample(_t.tweenFactor, isFinished: false);
			_t.Play(true);
		}

		var p2tweeners = this.parameter2Tweeners;
		
		foreach (var _t in p2tweeners)
		{
			_t.enabled = true;
			_t.ResetToBeginning();
			_t.Sample(_t.tweenFactor, isFinished: false);
			_t.Play(true);
		}

		var stweeners = this.skillTweeners;
		
		foreach (var _t in stweeners)
		{
			_t.enabled = true;
			_t.ResetToBeginning();
			_t.Sample(_t.tweenFactor, isFinished: false);
			_t.Play(true);
		}
	}


	/// <summary>
	/// True while level sweeps remain or the bar is below its target. After the final fill,
	/// loopCountRemain is -1 and currentFillAmount equals endFillAmount, so this turns false;
	/// before any result is set all values are zero and it is false as well.
	/// </summary>
	public bool Playing
	{
		get
		{
			return (loopCountRemain > 0 || currentFillAmount < endFillAmount);
		}

	}

	/// <summary>
	/// Runs the bar animation once per frame, after all Update calls.
	/// </summary>
	private void LateUpdate ()
	{
		Animation ();
	}

	/// <summary>
	/// Completes the animation in one call, landing on the final level and fill; the level-ups it
	/// jumps over fire no tweeners, banner or jingle.
	/// </summary>
	public void Skip()
	{
		Animation(true);
	}

	private void Animation(bool skip = false)
	{
		// -1 marks a finished animation, so repeated LateUpdate and Skip calls change nothing
		// until SetCompositionResultInfo resets the counters.
		if (loopCountRemain < 0)
		{
			return;
		}

		if (skip)
		{
			// Dropping straight to the final phase makes the else branch below snap to
			// endFillAmount and end the animation within this same call.
			loopCountRemain = 0;
		}

		// Level shown this frame. It is computed before any decrement below, so a new level
		// appears on the following frame. Example: going from 3 to 5, loopCountRemain reads 2, 1,
		// 0 and level reads 3, 4, 5.
		int level = endLevel - loopCountRemain;

		float addValue = fillPerSec * Time.deltaTime;

		if (loopCountRemain > 0)
		{
			currentFillAmount += addValue;

			// A full bar means one level gained: the bar restarts empty, any fill beyond 1 is
			// dropped, and the per-level effects play.
			if (currentFillAmount >= 1.0f)
			{
				currentFillAmount = 0.0f;
				loopCountRemain--;

				StartParamTweeners();

				successEffectRoot.StartLvUpBannerTween();

				Sounds.Jingle.LevelUpEquip.Play();
			}
		}
		else
		{
			currentFillAmount += addValue;

			if (skip)
			{
				currentFillAmount = endFillAmount;
			}

			// Clamping and moving loopCountRemain to -1 ends the animation. When start and end
			// levels are equal, this phase runs alone from the first frame.
			if (currentFillAmount >= endFillAmount)
			{
				currentFillAmount = endFillAmount;
				loopCountRemain--;
			}
		}

		equipNextLvBarSpr.fillAmount = currentFillAmount;

		// The arrow and level-up labels appear only when the composition gained levels.
		if (startLevel < endLevel)
		{
			equipArrowSpr.alpha = 1.0f;
			equipLvUpLabel.text = "Lv";
			equipLvUpValueLabel.text = level.ToString ();
			parameter1ArrowSpr.alpha = 1.0f;

			// levelUpParams is indexed by the levels gained so far, 0 through endLevel -
			// startLevel, so it needs one more entry than the levels gained; going from level 3 to
			// 5 it reads indices 0, 1 and 2.
			parameter1UpParaLabel.text = resultInfo.levelUpParams [level - startLevel].ToString ();
		}
		else
		{
			equipArrowSpr.alpha = 0.0f;
			equipLvUpLabel.text = string.Empty;
			equipLvUpValueLabel.text = string.Empty;
			parameter1ArrowSpr.alpha = 0.0f;
			
			parameter1UpParaLabel.text = string.Empty;
		}

		
	}

	/// <summary>
	/// Fills every section from the result and resets the animation counters; the next LateUpdate
	/// starts playing it. Calling it again restarts the whole sequence, including the root tween.
	/// </summary>
	public void SetCompositionResultInfo (CompositionResultInfo result)
	{
		CharacterItemInfo baseItem = result.resultItem;

		ITEM_DATA itemData = baseItem.GetItemData();

		resultInfo = result;
		
		rootTweener.enabled = true;
		rootTweener.ResetToBeginning();
		rootTweener.Sample(rootTweener.tweenFactor, isFinished: false);
		rootTweener.Play(true);


		iconBgSpr.spriteName = result.resultItem.GetIconBackgroundSpriteName();
		// The rank sprite name is built from the rarity; for example, rarity 3 gives "Icon Rare3".
		iconRankSpr.spriteName = string.Format ("Icon Rare{0}", itemData.rarity);

		itemNameLabel.text = itemData.name;

		ImageLoader.LoadItemIcon (itemData.iconPath, itemIconTex);

		equipLvValueLabel.text = result.beforeLevel.ToString ();
		// Below the level cap the label shows the experience still needed, nextLevelExp -
		// remainExp; with 30 of 120 that is 90. At the cap it shows a dash.
		equipNextValueLabel.text = (result.afterLevel < result.resultItem.LevelCap()) ? (result.nextLevelExp - result.remainExp).ToString() : "―";

		startLevel = result.beforeLevel;
		endLevel		 = result.afterLevel;
		// One full sweep per level gained; zero goes straight to the final partial fill.
		loopCountRemain = endLevel - startLevel;

		startFillAmount = 0.0f;
		// Below the cap the bar target is remainExp / nextLevelExp, so 30 of 120 gives 0.25; at
		// the cap the target is a full bar.
		endFillAmount   = (result.afterLevel < result.resultItem.LevelCap()) ? ((float)(result.remainExp) / (float)(result.nextLevelExp)) : 1.0f;
		currentFillAmount = startFillAmount;


		parameter1RootObj.SetActive (true);

		string mainParamIconName 	= baseItem.GetMainParamIconName();
		parameter1Icon.spriteName 	= mainParamIconName;
		parameter1ParaNameLabel.text 	= Composition2HUD.GetParamJapaneseName(mainParamIconName);
		// The before value is the first entry of levelUpParams, the same list Animation walks for
		// the after value.
		parameter1BeforeParaLabel.text	= result.levelUpParams[0].ToString ();

		// The skill section is shown only when the item has a skill and its data has a positive
		// skill code. Its arrow and after-level labels are cleared here, and nothing in this class
		// fills them later.
		if (baseItem.HasSkill)
		{
			if (itemData.skillCode > 0)
			{
				skillRootObj.SetActive (true);
				
				SKILL_DATA skillData = baseItem.GetSkillData (itemData.skillCode);
				
				skillNameLabel.text = skillData.name;
				skillBeforeLvValueLabel.text = baseItem.SkillLevel.ToString ();
				skillArrowSpr.alpha = 0.0f;
				skillUpLvLabel.text = string.Empty;
				skillUpLvValueLabel.text = string.Empty;
				
				ImageLoader.LoadSkillIcon (skillData.SpriteName, skillIconTexture);
			}
			else
			{
				skillRootObj.SetActive (false);
			}
		}
		else
		{
			skillRootObj.SetActive (false);
		}


		// The sub parameter shows only its current value; its arrow is hidden and its after label
		// left empty.
		if (baseItem.HasSubParam)
		{
			parameter2RootObj.SetActive (true);
		
			string subParamIconName 		= baseItem.GetSubParamIconName ();
			parameter2Icon.spriteName 		= subParamIconName;
			parameter2ParaNameLabel.text 	= Composition2HUD.GetParamJapaneseName (subParamIconName);
			parameter2BeforeParaLabel.text	= baseItem.GetSubParam ().ToString ();
			parameter2ArrowSpr.alpha = 0.0f;
			parameter2UpParaLabel.text = string.Empty;
		}
		else
		{
			parameter2RootObj.SetActive (false);
		}





		
	}

}
