/*
 * Fills one history row from a comma-separated record with fields start, end, PP, TEP and player
 * count. For example "start,end,10,20,3" shows PP 10, TEP 20 and 3 players, and the end time is
 * shown without its date.
 */
using System;
using UnityEngine;

public class TeamEventHistoryCard : MonoBehaviour
{
	[SerializeField]
	private UILabel time;

	[SerializeField]
	private UILabel playerNum;

	[SerializeField]
	private UILabel pp;

	[SerializeField]
	private UILabel tep;

	public void SetInfo(string history)
	{
		string[] split = history.Split(',');
		this.time.text = string.Format("{0}～{1}", DateTime.Parse(split[0]).ToString("yyyy/MM/dd HH:mm"),
			DateTime.Parse(split[1]).ToString("HH:mm"));
		this.playerNum.text = split[4];
		this.pp.text = split[2];
		this.tep.text = split[3];
	}
}
