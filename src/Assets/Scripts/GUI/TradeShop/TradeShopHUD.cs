/*
 * Drives the trade shop screen. Switching mode toggles frames and balloons by list position, then
 * either shows the banner or rebuilds the lineup table of item cards. Each card is created from a
 * prefab under the table and given its lineup data plus how often its code appears in the trade
 * log. Its click is routed to the controller's RequestTradeItem. Layout work (table reposition,
 * scroll jump) runs in coroutines at the end of the frame, after the new cards exist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Eagle.UI;

public class TradeShopHUD : MonoBehaviour {

	/// <summary>
	/// Scroll distance per card row: a jump target at index 3 moves the panel up by 630 units.
	/// </summary>
	const float TableCardOffsetY = 210f;

	[SerializeField]
	TradeShopController controller;

	// row
	[SerializeField]
	GameObject itemCardPrefab;

	[SerializeField]
	TradeShopConfirmDialog confirmDialog;

	// user
	[SerializeField]
	UILabel goldTeeLabel;

	[SerializeField]
	UILabel platinumTeeLabel;

	// banner
	[SerializeField]
	GameObject bannerRoot;

	// table
	[SerializeField]
	GameObject tableRoot;

	[SerializeField]
	UITable lineupTable;

	[SerializeField]
	UIScrollView draggablePanel;

	[SerializeField]
	List<GameObject> frameObjects;

	[SerializeField]
	List<GameObject> balloonObjects;

	[SerializeField]
	List<GameObject> modeButtonObjects;


	/// <summary>
	/// Created in Start, so a table rebuild or jump must not run before Start.
	/// </summary>
	List<TradeShopItemCard> cardList = null;

	void Start()
	{
		this.cardList = new List<TradeShopItemCard>();
	}

	public void SwitchMode(TradeShopController.Mode mode, List<TRADE_SHOP_LINEUP_DATA> lineups, List<int> tradeLogs, TRADE_SHOP_LINEUP_DATA jumpTarget = null)
	{
		// counter rises once per element, so only the element whose position equals the mode's
		// integer value stays active; mode 1 activates the second frame.
		int counter = 0;
		frameObjects.ForEach ((frame) => {
			frame.SetActive(((int)mode) == counter++);
		});

		counter = 0;
		balloonObjects.ForEach((balloon) => {
			balloon.SetActive(((int)mode) == counter++);
		});

		// Banner mode leaves the existing cards in place and does not rebuild them.
		if (mode == TradeShopController.Mode.dailyWeekly) {
			this.bannerRoot.SetActive (true);
			this.tableRoot.SetActive (false);
		} else {
			this.bannerRoot.SetActive (false);
			this.tableRoot.SetActive (true);
			RecreateLineupTable (lineups, tradeLogs);
		}

		// The jump also runs in banner mode, where it searches the cards built by the last table
		// mode.
		if (jumpTarget != null) {
			StartCoroutine (JumpToLineup (jumpTarget));
		}
	}

	IEnumerator JumpToLineup(TRADE_SHOP_LINEUP_DATA jumpTarget)
	{
		yield return new WaitForEndOfFrame ();
		// Cards are matched by lineup code, and the match's position in cardList times the row
		// offset gives the scroll target.
		int index = cardList.FindIndex ((card) => {
			return card.Data.code == jumpTarget.code;
		});

		Vector3 targetPos = draggablePanel.transform.localPosition;
		targetPos.y += TableCardOffsetY * index;
		SpringPanel.Begin (draggablePanel.gameObject, targetPos, 100f);
	}

	void RecreateLineupTable(List<TRADE_SHOP_LINEUP_DATA> lineups, List<int> tradeLogs)
	{
		this.DestroyAllItemCard ();
		lineups.ForEach ((data) => {
			// Counts repeated codes: a log of [5, 5, 7] gives a count of 2 for the lineup with
			// code 5 and 0 for code 9.
			int count = tradeLogs.FindAll(code => data.code == code).Count;
			cardList.Add(CreateLineupCard (data, count));	
		});

		// Deferred so the table repositions after the new children exist, then the scroll view is
		// reset and clamped inside its content bounds.
		StartCoroutine (RepositionTable ());
	}

	IEnumerator RepositionTable()
	{
		yield return new WaitForEndOfFrame ();
		this.lineupTable.Reposition ();
		this.draggablePanel.ResetPosition ();
		this.draggablePanel.RestrictWithinBounds (true);
	}

	TradeShopItemCard CreateLineupCard(TRADE_SHOP_LINEUP_DATA data, int count)
	{
		GameObject root = UIBehaviour.LoadChildUIFromPrefab (lineupTable.transform, this.itemCardPrefab);
		// The prefab's own UIPanel is removed, so the card's widgets are drawn by the scroll
		// view's panel instead.
		GameObject.Destroy(root.GetComponent<UIPanel>());
		TradeShopItemCard card = root.GetComponent<TradeShopItemCard>();
		card.SetLineupData (data, count);
		card.onClick += this.controller.RequestTradeItem;
		return card;
	}

	public void ModeButtonEnable(TradeShopController.Mode mode, bool enable)
	{
		// Indexed by the mode's integer value, so the list order must match the enum order.
		modeButtonObjects [(int)mode].SetActive (enable);
	}

	void DestroyAllItemCard()
	{
		cardList.ForEach ((card) => {
			// The check skips cards whose objects Unity has already destroyed.
			if(card) NGUITools.Destroy (card.gameObject);
		});
		cardList.Clear ();
	}

	public void ShowConfirmDialog(TRADE_SHOP_LINEUP_DATA data, int havingCount, System.Action onYesAction)
	{
		this.confirmDialog.onYesClick = onYesAction;
		this.confirmDialog.Show (data, havingCount);
	}

	void RequestJumpLineup(int lineupCode)
	{
		this.controller.JumpLineup (lineupCode);
	}

	public void UpdateHeader(Solleren.Eagle.Network.UserInfo info)
	{
		this.goldTeeLabel.text = info.Ep.ToString();
		this.platinumTeeLabel.text = info.RareEp.ToString();
	}

	public void OnPressReturnButton()
	{
		Eagle.SceneSelector.LoadMainMenu();
	}
}
