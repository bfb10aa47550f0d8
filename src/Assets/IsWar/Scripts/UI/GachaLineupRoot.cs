/*
 * Cycles a single GachaLineupDisplay through entries configured in the Inspector, moving to the
 * next entry each time the object's default animation clip reaches its end. Start appends an
 * animation event at the clip's length and shows the first entry. Each entry picks its male or
 * female item id from the player's character gender.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Eagle.Network;

public class GachaLineupRoot : MonoBehaviour
{
	[SerializeField] private GachaLineupDisplay gachaLineupDisplay;

	
	[SerializeField] private List<GachaLineupDisplayData> lineupDisplayList;
	
	// 表示してるIndex

	private int displayIndex;

	void Start ()
	{
		AnimationClip clip  = gameObject.animation.clip;

		if ( clip != null )
		{
			AnimationEvent evt      = new AnimationEvent();
			
			// Unity calls the event's function by name, so renaming AnimationFinishedEvent stops
			// the cycle without any compile error.
			evt.functionName        = "AnimationFinishedEvent";
			
			evt.time                = clip.length;
			
			clip.AddEvent( evt );
		}
		
		
		SetLineupDisplay();
	}

	private void AnimationFinishedEvent()
	{
		// The index wraps around with modulo, so with three entries it goes 0, 1, 2, 0.
		displayIndex = ( displayIndex +1 ) % lineupDisplayList.Count;
		
		SetLineupDisplay();
	}

	private void SetLineupDisplay()
	{
		GachaLineupDisplayData displayData  = lineupDisplayList[ displayIndex ];
		
		GENDER gender                       = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
		
		// Any gender other than MALE falls through to the female item id.
		int itemId                          = ( gender == GENDER.MALE ) ? displayData.itemIdMale : displayData.itemIdFemale;
		
		gachaLineupDisplay.UpdateInfo( itemId , displayData.skillLv );
		
	}
	
		   

	[Serializable]
	class GachaLineupDisplayData
	{
		public int	itemIdMale;		// 男キャラID

		public int	itemIdFemale;	// 女キャラID
		
		public int	skillLv;		// スキルLv
	}

	
	
}
