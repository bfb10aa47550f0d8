/*
 * Shows or hides the get-undressed button to match the locker state. Awake finds the button and
 * its text sprite by child path, caches the sprite, then applies the initial state that
 * VisualLockerHUD exposes as a static field.
 */
using UnityEngine;
using Eagle.UI;

public class VisualLockerGetundressedPanel : UIBehaviour{

	// members
	GameObject undressButtonObj;	// ゲットアンドレスボタン
	GameObject undressSpriteObj;	// ボタン
	[SerializeField]
	UISprite undressSpr;
	
	// Use this for initialization
	void Awake ()
	{
		undressButtonObj = this.transform.FindChild("Getundressed Button").gameObject;
		undressSpriteObj = this.transform.FindChild("Getundressed Button/Spritetext Getundressed").gameObject;
		undressSpr = undressSpriteObj.GetComponent<UISprite>();
		
		SetGetundressedButtonSprite(VisualLockerHUD.initialLockerState);
	}
	
	public void SetGetundressedButtonSprite(VisualLockerHUD.eLOCKERSTATE lockerState)
	{
		// Returns quietly if Awake has not yet found the objects. A state with no case below
		// leaves the button as it is.
		if(undressButtonObj == null){return;}
		if(undressSpr == null){return;}
		
		switch(lockerState)
		{
			case VisualLockerHUD.eLOCKERSTATE.Top:
				undressButtonObj.SetActive(true);
				undressSpr.spriteName = "Spritetext Getundressed_A";
				break;
			case VisualLockerHUD.eLOCKERSTATE.MainSelecting:
				undressButtonObj.SetActive(false);
				break;
		}
	}

}
