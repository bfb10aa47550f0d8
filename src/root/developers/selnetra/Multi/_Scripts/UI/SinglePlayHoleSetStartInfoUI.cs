/*
 * Fills the single-play hole start banner from the character's hole record. It shows the best
 * score against par, the best play points, and three medals for one, two and three under par. A
 * medal lights up when the best stroke count reaches its target; otherwise its text sprite shows
 * instead.
 */
using UnityEngine;

public class SinglePlayHoleSetStartInfoUI : MonoBehaviour {
	[SerializeField]
	private UISprite bestScoreSprite;

	[SerializeField]
	private UILabel bestScoreLabel;

	[SerializeField]
	private UILabel bestPlayPointLabel;

	[System.Serializable]
	private class MedalUI {
		public UISprite medalSprite;
		public UISprite scoreSprite;
		public UITexture medalEffect;
	}

	[SerializeField]
	private MedalUI medal1;

	[SerializeField]
	private MedalUI medal2;

	[SerializeField]
	private MedalUI medal3;

	private Solleren.Eagle.Network.CharacterHoleInfo holeInfo;
	
	public void SetHoleSetStartInfo(Solleren.Eagle.Network.CharacterHoleInfo info) {
		holeInfo = info;
		SetScoreRecord();
		SetPlayPointRecord();
		SetMedal(medal1, -1);
		SetMedal(medal2, -2);
		SetMedal(medal3, -3);
	}
	
	private void SetScoreRecord() {
		if (!holeInfo.StrokeRecord.HasValue) {
			bestScoreSprite.enabled = false;
			bestScoreLabel.enabled = false;
			return;
		}
		
		int stoke = holeInfo.StrokeRecord.Value;
		int par = holeInfo.GetHoleData().par;
		int score = stoke - par;
		
		string spriteName = Solleren.Eagle.Network.CharacterHoleInfo.GetScoreSpriteName(stoke, par);
		if (!string.IsNullOrEmpty(spriteName)) {
			bestScoreSprite.spriteName = spriteName;
			bestScoreSprite.MakePixelPerfect();
			bestScoreLabel.enabled = false;
		} else {
			// Section format: +1 shows "+1", -2 shows "-2" and 0 shows "±0".
			bestScoreLabel.text = score.ToString("+#;-#;±0");
			bestScoreSprite.enabled = false;
		}
	}
	
	private void SetPlayPointRecord() {
		int value = holeInfo.PlayPointsRecord ?? 0;
		bestPlayPointLabel.text = value.ToString();
	}
	
	private void SetMedal(MedalUI medal, int score) {
		// With no record, the stroke count is taken as 99, which reaches no target below 99.
		int stoke = holeInfo.StrokeRecord ?? 99;
		
		bool isMedalVisible = false;
		string spriteName = string.Empty;
		
		int reachScore = holeInfo.GetHoleData().par + score;
		// A target of 1 or less becomes hole-in-one: par 3 with -2 or -3 gives 1 or 0, both shown
		// as "text_hio" and earned only by a single stroke.
		if (reachScore <= 1) {
			isMedalVisible = (stoke == 1);
			spriteName = "text_hio";
		} else {
			// e.g. on par 4, the birdie target is 3, earned by a best of 3 or fewer.
			isMedalVisible = (stoke <= reachScore);
			switch (score) {
			case -1: spriteName = "text_birdie";    break;
			case -2: spriteName = "text_eagle";     break;
			case -3: spriteName = "text_albatross"; break;
			}
		}
		
		
		medal.scoreSprite.spriteName = spriteName;
		medal.scoreSprite.MakePixelPerfect();
		
		// The text sprite shows when the medal is not earned, and the medal and its effect show
		// when it is.
		medal.scoreSprite.enabled = !isMedalVisible;
		medal.medalSprite.enabled = isMedalVisible;
		medal.medalEffect.enabled = isMedalVisible;
	}
}
