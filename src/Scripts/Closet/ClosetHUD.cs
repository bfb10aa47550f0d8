/*
 * Builds the closet screen's 2D interface on Start by instantiating the header, background, hint,
 * chat and item-select prefabs under camera2D. It then wires the item-select panel to the hint
 * label and to a header refresh. When the panel reports a sale through onItemsSold, RefreshHeader
 * asks the header object to redraw the player's gold.
 */
using UnityEngine;
using Eagle;
using Eagle.UI;

public class ClosetHUD : UIBehaviour
{
	[SerializeField] private UICamera camera2D;

	[SerializeField] private GameObject headerPrefab;
	[SerializeField] private GameObject backgroundPrefab;
	[SerializeField] private GameObject hintPrefab;
	[SerializeField] private GameObject itemDetailDialogPrefab;
	[SerializeField] private GameObject itemSelectPrefab;
	[SerializeField] private GameObject confirmDialogPrefab;
    [SerializeField] private GameObject chatPrefab;

    private GameObject header;

	void Start()
	{
		Load2DUIObjects();
	}
	
	void Load2DUIObjects()
	{       
		// The header is kept because RefreshHeader sends messages to it later. The other objects
		// are not referenced again after setup.
		header = LoadChildUIFromPrefab(camera2D.transform, headerPrefab);
		LoadChildUIFromPrefab(camera2D.transform, backgroundPrefab);

        GameObject hintObj = LoadChildUIFromPrefab(camera2D.transform, hintPrefab);
        ClosetHintLabel hint = hintObj.GetComponent<ClosetHintLabel>();
        LoadChildUIFromPrefab(camera2D.transform, chatPrefab);
	    GameObject itemSelect = LoadChildUIFromPrefab(camera2D.transform, itemSelectPrefab);
	    ClosetItemSelectPanel itemSelectPanel = itemSelect.GetComponent<ClosetItemSelectPanel>();
	    itemSelectPanel.closetHintLabel = hint;
	    // With this subscription, each sale the panel completes triggers RefreshHeader.
	    itemSelectPanel.onItemsSold += RefreshHeader;
	}

	private void OnPressReturnButton()
	{
		SceneSelector.LoadMainMenu();
	}

	public void RefreshHeader()
	{
        // SendMessage calls any method named OnUpdateGold on the header object's components.
        header.SendMessage("OnUpdateGold");		
	}
}
