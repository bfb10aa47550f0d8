/*
 * Fills a preview panel of a composition result with the level before and after, experience still
 * needed with a progress bar, the main and sub parameters, and the gold cost. Awake finds every
 * widget by child path, so renaming a child in the prefab breaks it. SetCompositionParams always
 * starts from HideAllParams, so nothing from a previously shown item stays on screen.
 */
using UnityEngine;

public class Composition2ParameterPanel : MonoBehaviour {

	private UISprite equipArrowSpr;

	private UILabel lvLabel;
	private UILabel lvUpLabel;
	private UILabel lvValueLabel;
	private UILabel lvUpValueLabel;
	private UILabel nextLvTitle;	
	private UILabel nextValueLabel;
	private UISprite nextLvBarSpr;

	private UILabel skillUpTitle;
	private UILabel skillUpPercentLabel;
	private UILabel skillUpValueLabel;

	private UILabel paramNameLabel;
	private UISprite paraArrowSpr;
	private UISprite paraTitleIconSpr;
	private UILabel paraValueLabel;
	private UILabel paranextValueLabel;

	private UILabel subParamNameLabel;
	private UISprite subParaArrowSpr;
	private UISprite subParaTitleIconSpr;
	private UILabel subParaValueLabel;
	private UILabel subParanextValueLabel;

	private UILabel goldLabel;

	void Awake () {
		equipArrowSpr = transform.FindChild("Equip Root/Equip Arrow").gameObject.GetComponent<UISprite>();

		lvLabel = transform.FindChild("Equip Root/Lv Label").gameObject.GetComponent<UILabel>();
		lvUpLabel = transform.FindChild("Equip Root/Lv Up Label").gameObject.GetComponent<UILabel>();
		lvValueLabel = transform.FindChild("Equip Root/Lv Value Label").gameObject.GetComponent<UILabel>();
		lvUpValueLabel = transform.FindChild("Equip Root/Lv Up Value Label").gameObject.GetComponent<UILabel>();
		nextLvTitle = transform.FindChild("Equip Root/Next Lv Title").gameObject.GetComponent<UILabel>();
		nextValueLabel = transform.FindChild("Equip Root/Next Value Label").gameObject.GetComponent<UILabel>();
		nextLvBarSpr = transform.FindChild("Equip Root/Next Lv Bar").gameObject.GetComponent<UISprite>();

		skillUpTitle = transform.FindChild("Skill Root/Sekill Up Title").gameObject.GetComponent<UILabel>();
		skillUpPercentLabel = transform.FindChild("Skill Root/Skill Up Percent Label").gameObject.GetComponent<UILabel>();
		skillUpValueLabel = transform.FindChild("Skill Root/Skill Up Value Label").gameObject.GetComponent<UILabel>();

		paraTitleIconSpr = transform.FindChild("Parameter Root/Parameter Title Icon").gameObject.GetComponent<UISprite>();
		paramNameLabel = transform.FindChild("Parameter Root/Parameter ParaName Label").gameObject.GetComponent<UILabel>();
		paraValueLabel = transform.FindChild("Parameter Root/Parameter Value Label").gameObject.GetComponent<UILabel>();
		paraArrowSpr = transform.FindChild("Parameter Root/Parameter Arrow").gameObject.GetComponent<UISprite>();
		paranextValueLabel = transform.FindChild("Parameter Root/Next Parameter Value Label").gameObject.GetComponent<UILabel>();

		subParaTitleIconSpr = transform.FindChild("Sub Parameter Root/Sub Parameter Title Icon").gameObject.GetComponent<UISprite>();
		subParamNameLabel = transform.FindChild("Sub Parameter Root/Sub Parameter ParaName Label").gameObject.GetComponent<UILabel>();
		subParaValueLabel = transform.FindChild("Sub Parameter Root/Sub Parameter Value Label").gameObject.GetComponent<UILabel>();
		subParaArrowSpr = transform.FindChild("Sub Parameter Root/Sub Parameter Arrow").gameObject.GetComponent<UISprite>();		
		subParanextValueLabel = transform.FindChild("Sub Parameter Root/Sub Next Parameter Value Label").gameObject.GetComponent<UILabel>();

		goldLabel = transform.FindChild("Gold Root/Gold Label").gameObject.GetComponent<UILabel>();
	}

	/// <summary>
	/// Blanks labels and makes icons and arrows transparent; the next-level title is the one widget
	/// left visible.
	/// </summary>
	public void HideAllParams() {
		equipArrowSpr.alpha = 0.0f;
		lvLabel.text = string.Empty;
		lvUpLabel.text = string.Empty;
		lvValueLabel.text = string.Empty;
		lvUpValueLabel.text = string.Empty;

		nextLvTitle.alpha = 1.0f;
		nextValueLabel.text = string.Empty;
		nextLvBarSpr.fillAmount = 0.0f;

		skillUpTitle.alpha = 0.0f;
		skillUpPercentLabel.text = string.Empty;
		skillUpValueLabel.text = string.Empty;

		paraTitleIconSpr.alpha = 0.0f;
		paramNameLabel.text = string.Empty;
		paraValueLabel.text = string.Empty;
		paraArrowSpr.alpha = 0.0f;
		paranextValueLabel.text = string.Empty;

		subParaTitleIconSpr.alpha = 0.0f;
		subParamNameLabel.text = string.Empty;
		subParaValueLabel.text = string.Empty;
		subParaArrowSpr.alpha = 0.0f;
		subParanextValueLabel.text = string.Empty;

		goldLabel.text = string.Empty;

	}

	public void SetCompositionParams(CompositionModel compositionModel) {
		HideAllParams();

		CompositionItem baseItem = compositionModel.GetBaseItem();
		CompositionResultInfo resultInfo = compositionModel.GetCompositionResultInfo();
		// With no base item the panel stays blank, as HideAllParams left it.
		if(baseItem == null) {
			return;
		}

		// Lv
		if(baseItem != null) {
			lvLabel.text = "Lv";
			lvValueLabel.text = resultInfo.beforeLevel.ToString();
		}
		// The arrow and the second level appear only on a real rise; for example, before 5 and
		// after 7 gives "Lv 5", an arrow and "Lv 7", while equal levels show only "Lv 5".
		if(resultInfo.afterLevel > resultInfo.beforeLevel) {
			equipArrowSpr.alpha = 1.0f;
			lvUpLabel.text = "Lv";
			lvUpValueLabel.text = resultInfo.afterLevel.ToString();
		}

		// NextLvBar
		nextLvTitle.alpha = 1.0f;
		// Below the level cap the label shows the experience still needed; for example,
		// nextLevelExp 200 and remainExp 50 give "150" and a bar filled to 0.25. At the cap the
		// label shows a dash and the bar is full.
		nextValueLabel.text = resultInfo.afterLevel < baseItem.characterItem.LevelCap() ? (resultInfo.nextLevelExp - resultInfo.remainExp).ToString(): "―";
		nextLvBarSpr.fillAmount = resultInfo.afterLevel < baseItem.characterItem.LevelCap() ? (float)resultInfo.remainExp / (float)resultInfo.nextLevelExp: 1.0f;

		// Skill
		skillUpTitle.alpha = 0.0f;
		skillUpPercentLabel.text = string.Empty;
		skillUpValueLabel.text = string.Empty;

		if(baseItem != null) {
			paraTitleIconSpr.alpha = 1.0f;
			string iconName = baseItem.characterItem.GetMainParamIconName();
			paraTitleIconSpr.spriteName = iconName;
			paramNameLabel.text = Composition2HUD.GetParamJapaneseName(iconName);
			// The first entry of levelUpParams is the current value and the last is the value
			// after composition. For example, [30, 32, 35] shows 30, an arrow and 35; if the two
			// are equal, the arrow and the next value stay hidden.
			int baseValue = resultInfo.levelUpParams[0];
			int afterValue = resultInfo.levelUpParams[resultInfo.levelUpParams.Count - 1];
			paraValueLabel.text = baseValue.ToString();
			if(baseValue < afterValue) {
				paranextValueLabel.text = afterValue.ToString();
				paraArrowSpr.alpha = 1.0f;
			} else {
				paranextValueLabel.text = string.Empty;
				paraArrowSpr.alpha = 0.0f;
			}

			// The sub parameter shows only its current value; without a sub parameter the section
			// keeps the blank state from HideAllParams.
			if(baseItem.characterItem.HasSubParam) {
				subParaTitleIconSpr.alpha = 1.0f;
				string subIconName = baseItem.characterItem.GetSubParamIconName();
				subParaTitleIconSpr.spriteName = subIconName;
				subParamNameLabel.text = Composition2HUD.GetParamJapaneseName(subIconName);
				subParaValueLabel.text = baseItem.characterItem.GetSubParam().ToString();
			}
			// The sub arrow and next value are cleared whether or not a sub parameter exists.
			subParanextValueLabel.text = string.Empty;
			subParaArrowSpr.alpha = 0.0f;
		}
		
		int gold = compositionModel.GetExecutionCost();
		// A cost of zero or less leaves the gold label empty.
		if(gold > 0) {
			goldLabel.text = compositionModel.GetExecutionCost().ToString();
		} else {
			goldLabel.text = string.Empty;
		}
	}
}
