/*
 * Rank badge that follows a parent card's position every frame and shows the player's current rank
 * icon. Unless the player is already at the top rank, it also shows the next rank icon and a
 * remaining-points figure.
 */
using UnityEngine;

public class ClassMarker : MonoBehaviour {
	[SerializeField]
	private GameObject nowIconRoot;
	[SerializeField]
	private GameObject nextIconRoot;
	[SerializeField]
	private GameObject nextArrowRoot;
	[SerializeField]
	private UILabel nextPointLabel;
	[SerializeField]
	private UISprite nowClassIcon;
	[SerializeField]
	private UISprite nextClassIcon;


	private Transform parent;

	/// <summary>
	/// parent stays null until SetInfo runs, so SetInfo must be called before the first Update.
	/// </summary>
	void Update() {
		this.transform.position = this.parent.position;
	}

	public void SetInfo(Transform parentCard) {
		this.parent = parentCard;

		int rank = WebAPIManager.GetInstance().CharacterInfo.Rank;
		PLAYER_RANK_DATA rankData = PlayerRankTable.GetRankData(rank);
		this.nowClassIcon.spriteName = rankData.name;
		if (PlayerRankTable.IsMaxRank(rank) == false) {
			PLAYER_RANK_DATA nextRankData = PlayerRankTable.GetRankData(rank + 1);
			this.nextClassIcon.spriteName = nextRankData.name;
			int point = WebAPIManager.GetInstance().CharacterInfo.RankPoints;
			// Shows 1000 minus the current RankPoints, e.g. 350 points gives 650.
			this.nextPointLabel.text = (1000 - point).ToString();
		} else {
			this.nextIconRoot.SetActive(false);
			this.nextArrowRoot.SetActive(false);
		}
	}
}
