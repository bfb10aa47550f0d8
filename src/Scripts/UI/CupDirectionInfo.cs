//------------------------------------------------------------------------------
//
//	CupDirectionInfo.cs
//
//------------------------------------------------------------------------------
using UnityEngine;
using System;

public class CupDirectionInfo : MonoBehaviour {
	/// <summary>
	/// Angle thresholds in degrees: arrowAngle1 decides whether any arrow shows, and arrowAngle2
	/// whether the second arrow on that side shows too.
	/// </summary>
	[SerializeField]
	private float			arrowAngle1;
	[SerializeField]
	private float			arrowAngle2;
	
	private UISprite		spriteArrowRight1;
	private UISprite		spriteArrowRight2;
	private UISprite		spriteArrowLeft1;
	private UISprite		spriteArrowLeft2;
	
	private GolfPlayer		player;

	/// <summary>
	/// Last facing direction handled; it starts as Vector3.zero.
	/// </summary>
	private Vector3			beforeDirect;

	public GolfPlayer Player {
		get { return this.player; }
		set { this.player = value; }
	}

	//------------------------------------------------------------------------------
	void Awake () {
		spriteArrowRight1 = transform.FindChild("Cup Pos Panel/icon_arrow_Right1").GetComponent<UISprite>();
		spriteArrowRight2 = transform.FindChild("Cup Pos Panel/icon_arrow_Right2").GetComponent<UISprite>();
		spriteArrowLeft1 = transform.FindChild("Cup Pos Panel/icon_arrow_Left1").GetComponent<UISprite>();
		spriteArrowLeft2 = transform.FindChild("Cup Pos Panel/icon_arrow_Left2").GetComponent<UISprite>();

		UpdateArrowEnable(false, false, false, false);
	}

	//------------------------------------------------------------------------------
	// Update is called once per frame
	void Update () {
		// With no player yet there is nothing to compare, so the arrows keep their current state.
		if (this.player == null) {
			// この時点ではまだ接続できていない場合があるので
			return;
		}

		// 目的方向の算出
		Vector3 fromTo = this.player.GolfBall.CupPosition - this.player.BallPosition;

		// 現在の方向を算出
		Vector3 currentDirect = this.player.GolfBall.ShotRotation * Vector3.forward;
		
		
		// 角度計算する
		// 向かうべき: fromto
		// 現在の向き: curt
		this.UpdateCupDirection(new Vector3[]{fromTo, currentDirect});
	}
	
	//------------------------------------------------------------------------------
	void UpdateArrowEnable(bool left1, bool left2, bool right1, bool right2) {
		spriteArrowRight1.enabled = right1;
		spriteArrowRight2.enabled = right2;
		spriteArrowLeft1.enabled = left1;
		spriteArrowLeft2.enabled = left2;
	}
	
	//------------------------------------------------------------------------------
	bool IsAngleOver(float angle, float arrow) {
		// For an angle from Vector3.Angle (0 to 180), only the lower bound can hide the arrow:
		// with arrow 15, angle 10 returns false and angle 40 returns true.
		float cmpAngle =  System.Math.Abs(angle % 360 );
		if (cmpAngle < arrow || cmpAngle > 360.0f - arrow) {
			// 表示はしない
			return false;
		}
		return true;
	}

	//------------------------------------------------------------------------------
	//		参照方向を更新し、カップの方向がわかるようにする
	// 
	//	引数:
	//		Vector3[]	: 目的方向-現在の方向
	//	戻り値:
	//		なし
	//------------------------------------------------------------------------------
	public void UpdateCupDirection(Vector3[] posDirect) {
		Vector3 fromTo = posDirect[0];
		Vector3 currt = posDirect[1];

		// Only the facing is compared, and Vector3 == is approximate, so a change in the cup
		// direction alone, or a tiny turn, leaves the arrows as they were.
		if (this.beforeDirect == currt) {
			return;
		}
		this.beforeDirect = currt;

		// 角度の算出
		float _angle = Vector3.Angle(fromTo, currt);
		// The cross product's y gives the turn side in the horizontal plane: a positive y lights
		// the left arrows, otherwise the right ones, so a y of 0 uses the right side.
		Vector3 cross = Vector3.Cross(fromTo, currt);
		
		bool over1 = this.IsAngleOver(_angle, arrowAngle1);
		bool over2 = this.IsAngleOver(_angle, arrowAngle2);

		// If the first threshold is not passed, no arrow shows, even when arrowAngle2 is smaller.
		if (over1 == false) {
			this.UpdateArrowEnable(false, false, false, false);
			return;
		}

		// クロス積で方向を決定する
		if (cross.y > 0) {
			this.UpdateArrowEnable(over1, over2, false, false);
		}else {
			this.UpdateArrowEnable(false, false, over1, over2);
		}
	}

	//------------------------------------------------------------------------------
}
