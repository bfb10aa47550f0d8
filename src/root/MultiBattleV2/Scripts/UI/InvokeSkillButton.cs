/*
 * Enables the skill button each frame from the attached player's state, and sends
 * OnInvokeSkillButton up the hierarchy on a valid click. Setup attaches a player and shows the
 * button only for a non-replay player with an invokable skill. The player's skill-use event
 * refreshes both balloons.
 */
using UnityEngine;
using static SkillInfo;

public class InvokeSkillButton : MonoBehaviour {

	[SerializeField]
	private UIButton buttonImage;
	
	[SerializeField]
	private SkillInfoBalloon skillInfoBalloon;
	
	[SerializeField]
	private SkillInfoBalloon skillInfoBalloon2;

	private GolfPlayer golfPlayer;

	private bool IsEnable {
		get {
			if (golfPlayer == null || golfPlayer.SkillCountRemain <= 0) {
				return false;
			}
			
			SkillSet puttGuide = golfPlayer.GetSkillSet(SkillKind.PuttingLine);
			// With a putting line skill, the button stays off while a ghost ball exists.
			if (puttGuide != null && GolfEngine.IsGolfBallGhostExists) {
				return false;
			}
			
			return true;
		}
	}

	void Awake() {
		SetEnable(false);
	}

	void Update() {
		if (golfPlayer == null) {
			return;
		}

		SetEnable(IsEnable);
	}

	void OnDisable() {
		// Detaching unsubscribes from the player's event, and Update then stops touching the
		// button.
		SetGolfPlayer(null);
	}
	
	void OnClick() {
		if (!IsEnable) {
			return;
		}
		
		// ユーザースキル使用
		SendMessageUpwards("OnInvokeSkillButton");
	}
	
	// 選択したスキルカードを表示
	public void Setup(GolfPlayer player) {
		if (player.IsReplay || player.UseSkill == null || !player.UseSkill.IsInvokableSkill()) {
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);
		SetGolfPlayer(player);
	}

	private void SetGolfPlayer(GolfPlayer player) {
		// Unsubscribes from the previous player first, so reassignment neither leaves a handler on
		// it nor adds one twice.
		if (golfPlayer != null) {
			golfPlayer.onUseSkillCount -= OnUseSkill;
		}
		golfPlayer = player;
		if (golfPlayer != null) {
			golfPlayer.onUseSkillCount += OnUseSkill;
		}
	}

	private void OnUseSkill(GolfPlayer player) {
		skillInfoBalloon.SetSkillInfoLabel(player, player.UseSkill.SkillA);
		skillInfoBalloon2.SetSkillInfoLabel(player, player.UseSkill.SkillB);
	}
	
	private void SetEnable(bool enable) {
		buttonImage.isEnabled = enable;
	}
}
