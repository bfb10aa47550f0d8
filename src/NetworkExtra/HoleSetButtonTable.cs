/*
 * Fills a UITable with one of two button sets. CreateAreaButton makes one button per area prefab,
 * unlocked when its course code is in the unlocked list. CreateHoleSetButton makes one button per
 * current hole-set code for the player's rank, numbered from 1. Both builders destroy every
 * existing child first and reposition the table afterwards. OnClickHoleSetButton removes only the
 * hole-set buttons.
 */
using Solleren.Eagle.Network;
using Eagle.UI;
using System.Collections.Generic;
using UnityEngine;

public class HoleSetButtonTable : UIBehaviour
{
    [SerializeField]
    private List<GameObject> areaButtonPrefabs;
    [SerializeField]
    private GameObject holeSetButtonPrefab;
    [SerializeField]
    private UITable uiTable;

    private void Awake()
    {
        // Replaces the serialized reference with the UITable on this same object.
        this.uiTable = this.GetComponent<UITable>();
    }

    private void OnClickHoleSetButton()
    {
        foreach (HoleSetButton componentsInChild in this.GetComponentsInChildren<HoleSetButton>())
        {
            if (componentsInChild != null)
                NGUITools.Destroy(componentsInChild.gameObject);
        }
    }

    private void Clear()
    {
        // Children are copied into a list before destroying them, so the transform being
        // enumerated is not changed during the loop.
        List<GameObject> gameObjectList = new List<GameObject>();
        foreach (Component component in this.transform)
            gameObjectList.Add(component.gameObject);
        foreach (UnityEngine.Object gameObject in gameObjectList)
            NGUITools.Destroy(gameObject);
        this.uiTable.Reposition();
    }

    public void CreateAreaButton()
    {
        this.Clear();
        List<int> unlockedCourseCodes = CharacterHoleInfo.GetUnlockedCourseCodes();
        foreach (GameObject areaButtonPrefab in this.areaButtonPrefabs)
        {
            GameObject go = UnityEngine.Object.Instantiate(areaButtonPrefab) as GameObject;
            go.transform.parent = this.transform;
            // Assigning the parent keeps the world transform, so the prefab's local scale and
            // position are copied back afterwards.
            go.transform.localScale = areaButtonPrefab.transform.localScale;
            go.transform.localPosition = areaButtonPrefab.transform.localPosition;
            AreaButton component = go.GetComponent<AreaButton>();
            // A button is unlocked only when its course number appears in the unlocked course
            // list; the rest are created locked.
            component.IsUnlock = unlockedCourseCodes.Contains(component.courceNo);
        }
        this.uiTable.Reposition();
    }

    public void CreateHoleSetButton()
    {
        this.Clear();
        List<int> currentHoleSetCodes = HoleSetTable.GetCurrentHoleSetCodes(WebAPIManager.GetInstance().CharacterInfo.Rank);
        HoleSetTable holeSetTable = MasterDataManager.Instance.Get<HoleSetTable>();
        // Example: three current codes produce buttons labelled 1, 2 and 3 in list order.
        int no = 1;
        foreach (int code in currentHoleSetCodes)
        {
            HOLE_SET_DATA holeSet = holeSetTable.Get(code);
            GameObject go = UnityEngine.Object.Instantiate(this.holeSetButtonPrefab) as GameObject;
            go.transform.parent = this.transform;
            go.transform.localScale = this.holeSetButtonPrefab.transform.localScale;
            go.transform.localPosition = this.holeSetButtonPrefab.transform.localPosition;
            go.GetComponent<HoleSetButton>().SetHoleInfo(no, holeSet);
            ++no;
        }
        this.uiTable.Reposition();
    }
}
