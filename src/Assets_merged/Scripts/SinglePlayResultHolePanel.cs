/*
 * Fills one hole's result panel from a HoleRecord: hole number and par labels, plus a sprite that
 * reads cleared or failed depending on IsCleared.
 */
using UnityEngine;

public class SinglePlayResultHolePanel : MonoBehaviour
{
	[SerializeField]
	UISprite	holeCleared;
	[SerializeField]
	UILabel		holeNumLabel;
	[SerializeField]
	UILabel		parNumLabel;
	
	public void SetHoleRecord(HoleRecord record) 
	{
		holeNumLabel.text = record.GetHoleNumber().ToString();
		parNumLabel.text = record.GetPar().ToString();
		
		if (record.IsCleared()) {
			holeCleared.spriteName = "message_cleared";
		}
		else
		{
			holeCleared.spriteName = "message_failed";
		}
	}
}
