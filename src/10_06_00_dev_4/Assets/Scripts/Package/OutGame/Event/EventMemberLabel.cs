/*
 * Fills one ranking row from a MemberLabelInfo. SetInfo picks a striped background, highlights the
 * current player's name button, tints the top ranks and writes rank, name and score. It also
 * stores the character id that OnShowProfile later passes to the profile panel.
 */
using UnityEngine;

public class EventMemberLabel : MonoBehaviour {
    [SerializeField] private UISprite InfoBg;
    [SerializeField] private UIButton NameButton;
    [SerializeField] private UILabel RankLabel;
    [SerializeField] private UILabel NameLabel;
	[SerializeField] private UILabel ScoreLabel;


    private int characterId;


	private readonly string InfoBgSpriteEven = "Rank Bg 2";
	private readonly string InfoBgSpriteOdd = "Rank Bg 3";
	private readonly string InfoBgSpriteEvenLast = "Rank Bg 4";
	private readonly string InfoBgSpriteOddLast = "Rank Bg 5";
	private readonly string NameNormalSpritePlayer = "Button YourName_A";
	private readonly string NamePressedSpritePlayer = "Button YourName_B";

	
	private readonly Color32[] rankColor = {
		new Color32(255, 23, 94, 255),
		new Color32(248, 139, 22, 255),
		new Color32(72, 152, 0, 255)
	};

    public void SetInfo(MemberLabelInfo info, int rank, bool isEven, bool isLast) {
        this.characterId = info.characterId;
		
		// isEven alternates the row stripes; isLast swaps in the end-of-list variant of the same
		// stripe.
		if(isLast){
			this.InfoBg.spriteName = isEven ? InfoBgSpriteEvenLast : InfoBgSpriteOddLast;
		}else{
			this.InfoBg.spriteName = isEven ? InfoBgSpriteEven : InfoBgSpriteOdd;
		}

		
		
		// Only the player's own row has its hover and pressed sprites set to the highlighted name
		// sprite.
		bool isMe = WebAPIManager.GetInstance().CharacterInfo.Id == this.characterId;
		if (isMe)
		{
			this.NameButton.hoverSprite = this.NameButton.pressedSprite
				= this.NamePressedSpritePlayer;
		}
		
		RankLabel.text = rank.ToString ();
		// Ranks 1 to 3 use rankColor[rank - 1], so rank 2 takes rankColor[1]. Other ranks,
		// including 0, leave the label colour unchanged.
		if (rank > 0 && rank <= this.rankColor.Length) {
			RankLabel.color = this.rankColor[rank - 1];
		}
		NameLabel.text = info.name;
		ScoreLabel.text = info.score.ToString();
    }
    
    private void OnShowProfile() {
        ProfileHUDManager.ShowPanel(this.characterId, false);
    }

    public class MemberLabelInfo {
        public int characterId;
        public string name;
        public int score;
    }
}
