/*
 * Shows a box gacha's contents grouped by rarity and scrolls to a chosen rarity section. The first
 * Open with a Gacha set fetches the box contents from the server and hands them to every rarity
 * root. It then waits a frame to lay out the tables before positioning the scroll view. Later
 * opens, or opens with no Gacha set, skip the fetch and go straight to positioning. During layout
 * the object is parked far away with its anchor disabled, and LoadFinished restores the saved
 * position after a fixed update.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;

public class BoxGachaDetail : UIBehaviour {
    [SerializeField] List<GachaItemSeriesRoot> rarityList = new List<GachaItemSeriesRoot>();

    public Gacha Gacha;
    [SerializeField] UITable table;
    [SerializeField] GameObject draggablePanel;

    bool initialized = false;
    int initPosition;

    /// <summary>
    /// initPosition is a rarity value, not a list index. LoadFinished scrolls to the root whose
    /// Rarity equals it.
    /// </summary>
    public void Open(int initPosition = 0) {
        this.initPosition = initPosition;
        if(initialized || Gacha == null) {
            UnityEngine.Vector3 initialPosition = OutScreen();
            base.StartCoroutine(this.LoadFinished(initialPosition));
            return;
        }else {
            LoadDetailStatusAsync();
            return;
        }
    }

    private void LoadDetailStatusAsync() {
        var webapi = WebAPIManager.GetInstance();
        // Only a completed task converts each box entry to its Value and initializes. The lambda
        // after it issues this same request again.
        webapi.WebAPI.StartTask(webapi.WebAPI.Interface.BoxGachaContentsAsync(webapi.UserInfo.SelectedCharacterId, Gacha.GachaData.code)
                                .OnComplete(t => {
                                    if(t.IsCompleted) {
                                        List<int> selected = t.Result.BoxContents.ConvertAll(x => x.Value);
                                        this.Initialize(selected);
                                    }
                                }), () => LoadDetailStatusAsync(), true);
    }

    void Initialize(List<int> boxContentLineups) {
        initialized = true;

        foreach(GachaItemSeriesRoot rarity in rarityList) {
            rarity.Load(Gacha.GachaData, boxContentLineups);
        }

        UnityEngine.Vector3 initialPosition = OutScreen();
        StartCoroutine(TableReposition(initialPosition));
    }

    UnityEngine.Vector3 OutScreen() {
        // Parks the object far away so it can be activated and laid out out of sight. The returned
        // position is what LoadFinished puts back.
        gameObject.GetComponent<UIAnchor>().enabled = false;

        Vector3 initialPosition = transform.localPosition;
        transform.localPosition = new Vector3(9999.9f, 9999.9f, 9999.9f);
        gameObject.SetActive(true);
        return initialPosition;
    }

    IEnumerator LoadFinished(Vector3 initialPosition) {
        GachaItemSeriesRoot target = null;
        // If several roots share the rarity, the last match wins. With no match, the scroll view
        // resets to its start instead.
        foreach(var t in rarityList) {
            if(t.Rarity == this.initPosition) {
                target = t;
            }
        }
        var springPanel = draggablePanel.GetComponent<SpringPanel>();
        if(target != null) {
            // The scroll target mirrors the section's y and shifts it by 60. A section at local y
            // -400 gives a target y of 400 - 60 = 340.
            int adjustY = 60;
            springPanel.target.y = target.transform.localPosition.y * -1;
            springPanel.target.y -= adjustY;
            springPanel.enabled = true;
        }else {
            draggablePanel.GetComponent<UIScrollView>().ResetPosition();
        }
        yield return new WaitForFixedUpdate();
        transform.localPosition = initialPosition;
    }

    public void Close() {
        gameObject.SetActive(false);
    }

    public IEnumerator TableReposition(Vector3 initialPosition) {
        // Waits one frame after the rarity roots have loaded their items. Only then are the inner
        // tables and the outer table repositioned.
        yield return null;

        foreach(var rarity in rarityList) {
            rarity.TableReposition();
        }

        this.table.Reposition();
        StartCoroutine(LoadFinished(initialPosition));
    }

    /// <summary>
    /// Resets both the gacha data and every rarity root. Initialized stays true, so the next Open
    /// does not refetch the contents.
    /// </summary>
    public void OnResetGacha() {
        Gacha.OnResetGacha();
        foreach(GachaItemSeriesRoot rarity in rarityList) {
            rarity.OnResetGacha();
        }
    }
}
