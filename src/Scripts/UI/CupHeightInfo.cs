//------------------------------------------------------------------------------
//
//	CupHeightInfo.cs
//
//------------------------------------------------------------------------------
using UnityEngine;
using System;

public class CupHeightInfo : MonoBehaviour {
	private UILabel			labelHeight;
	private UISprite		spriteArrowUp;
	private UISprite		spriteArrowDown;
	private UISprite		spriteArrow0;
	//------------------------------------------------------------------------------
	void Awake () {
		this.labelHeight = transform.FindChild("Panel/Height Label").GetComponent<UILabel>();
		this.spriteArrowUp = transform.FindChild("Panel/icon_Uparrow").GetComponent<UISprite>();
		this.spriteArrowDown = transform.FindChild("Panel/icon_Downarrow").GetComponent<UISprite>();
		this.spriteArrow0 = transform.FindChild("Panel/icon_+-").GetComponent<UISprite>();

	}

	//------------------------------------------------------------------------------
	//	Vector3[0]:	BallPos
	//	Vector3[1]: CupPos;
	public void UpdateCupHeight(Vector3[] fromTo) {
		// Height is cup minus ball, so a positive value means the cup is above the ball; element 0
		// must be the ball and element 1 the cup.
		float height = fromTo[1].y - fromTo[0].y;

		double yard30 = Eagle.Extensions.MeterToYard(height);

		// いったん矢印は出さないようにしておく
		this.spriteArrowUp.enabled = false;
		this.spriteArrowDown.enabled = false;
		this.spriteArrow0.enabled = false;
		// The label shows only the magnitude, to one decimal; which arrow is enabled, and the
		// label colour, show the direction.
		this.labelHeight.text = Math.Abs(yard30).ToString("F1") + " y";

		// Rounding to one decimal first makes the sign test agree with the label: -0.04 shows 0.0
		// and rounds to 0, so the level icon shows instead of a down arrow.
		yard30 = Math.Round(yard30, 1);

		if (yard30 == 0) {
			this.spriteArrow0.enabled = true;
			this.labelHeight.color = Color.white;
		}else if(yard30 > 0.0f)
		{
			this.spriteArrowUp.enabled = true;
			this.labelHeight.color = this.spriteArrowUp.color;
		}else
		{
			this.spriteArrowDown.enabled = true;
			this.labelHeight.color = this.spriteArrowDown.color;
		}
	}
}
