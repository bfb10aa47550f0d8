/*
 * Adds one history card under the table for each "|"-separated record in the enclosing
 * TeamEventHUD's team score history, and adds none when the history is empty.
 */
using UnityEngine;

public class TeamEventHistoryWindow : MonoBehaviour
{
	[SerializeField]
	private UITable table;

	[SerializeField]
	private GameObject prefab;

	private TeamEventHUD parent;

	public void Start()
	{
		this.parent = NGUITools.FindInParents<TeamEventHUD>(base.gameObject);
		if (string.IsNullOrEmpty(this.parent.TeamScore.History))
		{
			return;
		}

		string[] histories = this.parent.TeamScore.History.Split('|');
		foreach (var history in histories)
		{
			var card = NGUITools.AddChild(this.table.gameObject, this.prefab).GetComponent<TeamEventHistoryCard>();
			card.SetInfo(history);
		}
	}
}
