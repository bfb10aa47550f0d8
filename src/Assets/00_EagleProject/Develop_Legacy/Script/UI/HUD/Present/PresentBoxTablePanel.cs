/*
 * Shows one page of the selected character's present box as a table of cards and receives presents
 * through the web API. Start creates the lists and fetches the page in currentPageNumber. Each
 * fetch stores the page count, refreshes the page label and paging buttons, records the
 * character's total present count, and rebuilds every card against the last-check time kept in
 * player prefs. A receive, from a card click or a bulk request by type, ends in SetApiResult.
 * SetApiResult picks the dialog text, clamps the page and refetches; only when that fetch
 * completes does it apply the new user info, fire onReflectReceivePresent and open the result
 * dialog.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

public class PresentBoxTablePanel : MonoBehaviour
{
    [SerializeField] private GameObject yesNoDialogPrefab;

    [SerializeField] private GameObject presentCardPrefab;
    [SerializeField] private UITable table;
    [SerializeField] private UILabel pageNumberLabel;
    [SerializeField] private GameObject backButton;
    [SerializeField] private GameObject nextButton;
    [SerializeField] private UIScrollView draggablePanel;

    private List<PresentItemInfo> presentItemList;
    private List<PresentBoxItemCard> cardList;
    /// <summary>
    /// One-based page sent to the server; the back and next handlers wrap it within
    /// 1..maxPageNumber.
    /// </summary>
    private int currentPageNumber = 1;
    /// <summary>
    /// Page total taken from the last list or receive response.
    /// </summary>
    private int maxPageNumber = 1;
    /// <summary>
    /// Tick count read from player prefs when a page arrives and handed to each card; it is 0 when
    /// the read or parse throws.
    /// </summary>
    private long lastCheckTicks;

    /// <summary>
    /// Fired only after a receive's follow-up fetch completes and UserInfo has been replaced, so
    /// subscribers read the updated values.
    /// </summary>
    public Action onReflectReceivePresent;

    /// <summary>
    /// Bulk receive choices passed to OnRequestReceivePresen; each maps to one RECEIVE_PRESENT_TYPE
    /// value.
    /// </summary>
    public enum RECEIVE_TYPE
    {
        All,
        Equipment,
        Other,
    }

    private void Start()
    {
        // スクロール関連の値を変更
        draggablePanel.dampenStrength = 4.5f;

        // Both lists exist before the first fetch, which clears and fills them.
        presentItemList = new List<PresentItemInfo>();
        cardList = new List<PresentBoxItemCard>();

        // プレゼントボックスのアイテムの最新情報を得る
        UpdatePresentBoxItem();
    }

    /// <summary> プレゼントボックスのアイテム情報を更新する </summary>
    /// <param name="onComplete"> 成功時に呼ばれるコールバック </param>
    private void UpdatePresentBoxItem(Action onComplete = null)
    {
        var management = WebAPIManager.GetInstance();
        var webApi = management.WebAPI;
        // Requests only the page in currentPageNumber; the handler body runs only when
        // t.IsCompleted.
        var task = webApi.Interface.ListPresentItemsAsync(management.UserInfo.SelectedCharacterId, currentPageNumber)
        .OnComplete(t =>
        {
            // On a task that does not complete, nothing here runs and onComplete is not called.
            if (t.IsCompleted)
            {
                // 現在のページ数を更新する
                maxPageNumber = t.Result.Pages;
                // The label and buttons are refreshed with the new page count before the cards are
                // rebuilt.
                UpdatePresentBoxMenu(t.Result.AllPresentCount);

                // Stores the total across all pages; SetApiResult uses it as the baseline for
                // shortageCount.
                management.CharacterInfo.PresentItemCount = t.Result.AllPresentCount;

                OnReceivePresentBoxItems(t.Result.Items);
                // NowLoadingの終了
                Eagle.SceneSelector.CloseNowLoading();

                if (onComplete != null)
                {
                    onComplete();
                }
            }
        });

        // The retry lambda repeats the whole request with the same onComplete, so a retried fetch
        // still ends with the caller's follow-up.
        webApi.StartTask(task, () =>
        {
            // リトライ時の動作
            UpdatePresentBoxItem(onComplete);
        }, true);
    }

    /// <summary> メニューを更新する </summary>
    /// <param name="itemCount"> プレゼントボックスのアイテムの数 </param>
    private void UpdatePresentBoxMenu(int itemCount)
    {
        // 現在のページ数を更新する
        pageNumberLabel.text = string.Format("{0}/{1}", currentPageNumber, maxPageNumber);
        // The current/max text is still written, but it is hidden when the box holds 0 items.
        pageNumberLabel.gameObject.SetActive(itemCount != 0);

        // Switches a paging button by toggling its BoxCollider and tinting it. Every UIWidget
        // child becomes white or gray, then every UILabel child becomes the page label color times
        // white or gray; the label loop runs second, so its tint is final for labels.
        Action<GameObject, bool> enableActiveButton = (GameObject button, bool active) =>
        {
            button.GetComponent<BoxCollider>().enabled = active;
            foreach (var widget in button.GetComponentsInChildren<UIWidget>())
            {
                widget.color = active ? Color.white : Color.gray;
            }

            foreach (var widget in button.GetComponentsInChildren<UILabel>())
            {
                widget.color = pageNumberLabel.color * (active ? Color.white : Color.gray);
            }
        };

        // ページ送りを表示
        if (itemCount <= 1 || (maxPageNumber == 1 && currentPageNumber == 1))
        {
            // Back and next are always switched as a pair. With 0 or 1 items, or on page 1 of 1,
            // both are disabled; for example, 5 items on page 2 of 3 enables both.
            enableActiveButton(backButton, false);
            enableActiveButton(nextButton, false);
        }
        else
        {
            enableActiveButton(backButton, true);
            enableActiveButton(nextButton, true);
        }
    }

    /// <summary> プレゼントボックスのアイテム情報を受け取り反映する </summary>
    /// <param name="presents"> プレゼントのアイテム情報一覧 </param>
    private void OnReceivePresentBoxItems(List<PresentItemInfo> presents)
    {
        // 前回取得時間を取得
        try
        {
            // Reads the ticks saved by the previous page load for this character key; any
            // exception from the read or Int64.Parse sets lastCheckTicks to 0.
            var result = PlayerPrefsManager.GetString<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.PresentBoxLastCheck);
            lastCheckTicks = Int64.Parse(result);
        }
        catch (Exception)
        {
            lastCheckTicks = 0;
        }

        // 今回の取得時間を設定する
        long nowTicks = DateTime.Now.Ticks;

        presentItemList.Clear();
        // Replaces the list with a copy of presents.
        presentItemList = new List<PresentItemInfo>(presents);

        // Cards are rebuilt after lastCheckTicks is read and before the new time is saved, so each
        // card compares against the previous load's time.
        RecreatePresentBoxCards();

        // 今回取得時間を保存する
        PlayerPrefsManager.SetString<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.PresentBoxLastCheck, nowTicks.ToString());

        // Returns the scroll view to its start for the new page.
        draggablePanel.ResetPosition();
    }

    /// <summary> プレゼントボックスのカードを再生成する </summary>
    private void RecreatePresentBoxCards()
    {
        // Destroys the GameObject of each existing card, skipping null entries.
        cardList.ForEach(obj =>
        {
            if (obj != null)
            {
                NGUITools.Destroy(obj.gameObject);
            }
        });
        cardList.Clear();

        // Creates one card per present in response order; Reposition then lays them out.
        presentItemList.ForEach(present => cardList.Add(CreatePresentItemCard(present)));

        table.Reposition();
    }

    /// <summary>
    /// プレゼントのアイテムinfoからプレゼントボックスのカードを作成する
    /// </summary>
    /// <param name="present">
    /// プレゼントのアイテムinfo
    /// </param>
    private PresentBoxItemCard CreatePresentItemCard(PresentItemInfo present)
    {
        GameObject cardObj = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(table.transform, presentCardPrefab);

        PresentBoxItemCard card = cardObj.GetComponent<PresentBoxItemCard>();
        // Each card gets the lastCheckTicks value read just before RecreatePresentBoxCards ran.
        card.SetPresentItem(present, lastCheckTicks);
        // A card click passes its present ids to RequestReceivePresent.
        card.onClick += RequestReceivePresent;

        return card;
    }

    /// <summary> 受け取るアイテムの種類を指定して、プレゼントリクエストを作成 </summary>
    public void OnRequestReceivePresen(RECEIVE_TYPE type)
    {
        // Values outside the three cases send no request.
        switch (type)
        {
            case RECEIVE_TYPE.All:
                RequestAllReceivePresent(RECEIVE_PRESENT_TYPE.ALL);
                break;

            case RECEIVE_TYPE.Equipment:
                RequestAllReceivePresent(RECEIVE_PRESENT_TYPE.EQUIPMENT);
                break;

            case RECEIVE_TYPE.Other:
                RequestAllReceivePresent(RECEIVE_PRESENT_TYPE.NON_EQUIPMENT);
                break;
        }
    }

    ///<summary> プレゼント受け取りリクエスト </summary>
    private void RequestReceivePresent(List<int> presentIds)
    {
        var management = WebAPIManager.GetInstance();
        var webApi = management.WebAPI;
        var task = webApi.Interface.ReceivePresentItemAsync(management.UserInfo.SelectedCharacterId, presentIds)
        .OnComplete(t =>
        {
            if (t.IsCompleted)
            {
                // Unwraps each received id through its Value into a plain int list.
                List<int> receivePresentIds = t.Result.ReceivedIds.ConvertAll<int>(x => x.Value);
                SetApiResult(t.Result.Pages, receivePresentIds, t.Result.UnreceivedCount, t.Result.RestCount, t.Result.UserInfo);
            }
            else
            {
                // リトライ時に受け取ったアイテムが無しかチェックするために通信する
                UpdatePresentBoxItem();
            }
        });

        // The retry re-sends the same presentIds.
        webApi.StartTask(task, () =>
        {
            // リトライ時の動作
            RequestReceivePresent(presentIds);
        }, true);
    }

    ///<summary> プレゼント全て受け取りリクエスト </summary>
    ///<param name="type">受け取るアイテムの種類</param>
    private void RequestAllReceivePresent(RECEIVE_PRESENT_TYPE type)
    {
        var management = WebAPIManager.GetInstance();
        var webApi = management.WebAPI;
        // The type is sent as its int value; unlike the single receive, a task that does not
        // complete triggers no refetch.
        var task = webApi.Interface.ReceiveAllPresentItemAsync(management.UserInfo.SelectedCharacterId, (int)type)
        .OnComplete(t =>
        {
            if (t.IsCompleted)
            {
                List<int> receivePresentIds = t.Result.ReceivedIds.ConvertAll<int>(x => x.Value);
                SetApiResult(t.Result.Pages, receivePresentIds, t.Result.UnreceivedCount, t.Result.RestCount, t.Result.UserInfo);
            }
        });

        webApi.StartTask(task, () =>
        {
            // リトライ時の動作
            RequestAllReceivePresent(type);
        }, true);
    }

    /// <summary> 受け取り完了アクション </summary>
    /// <param name="pages"> ページ総数 </param>
    /// <param name="receivedIds"> 受け取ったプレゼントのID一覧 </param>
    /// <param name="unreceivedCount"> プレゼントボックス上限で受け取れなかった数 </param>
    /// <param name="restCount"> アイテム所持数上限で受け取れなかった数 </param>
    /// <param name="userInfo"> 受け取りでのお金、所持数等の更新後のユーザ情報 </param>
    private void SetApiResult(int pages, List<int> receivedIds, int unreceivedCount, int restCount, UserInfo userInfo)
    {
        // プレゼントボックスの最大ページを更新する
        maxPageNumber = pages;
        // Uses presentItemList.Count, the count of the page shown before the receive, because the
        // list is replaced only when the follow-up fetch lands.
        UpdatePresentBoxMenu(presentItemList.Count);

        // Computed before the total is lowered; for example, a total of 10 with 6 received and
        // restCount 2 gives shortageCount 2, and the stored total then drops to 4.
        int shortageCount = WebAPIManager.GetInstance().CharacterInfo.PresentItemCount - (receivedIds.Count + restCount);
        WebAPIManager.GetInstance().CharacterInfo.PresentItemCount -= receivedIds.Count;

        // ダイアログ文
        string message = string.Empty;
        // With nothing received and nothing unreceived, the dialog shows the none text. With
        // nothing received but unreceivedCount above 0, it shows the inventory-limit text.
        // Otherwise the branches below pick among the partial, one-item and all texts.
        if (receivedIds.Count == 0 && unreceivedCount == 0)
        {
            message = TextManager.GetString("PRESENT_RECEIVED_NONEXISTENT");  // プレゼントが無い
        }
        else if (receivedIds.Count == 0 && unreceivedCount > 0)
        {
            message = TextManager.GetString("PRESENT_RECEIVED_INVENTORY_MAX"); // 所持アイテムが上限で受け取れない
        }
        else
        {
            if (receivedIds.Count > 0 && (unreceivedCount > 0 || shortageCount > 0))
            {
                // For example, 6 received with unreceivedCount 1 and shortageCount 2 formats as 6
                // and 3.
                message = TextManager.Format("PRESENT_RECEIVED_LEFT_UNRECEIVED", receivedIds.Count, unreceivedCount + shortageCount); // X受け取った、残りX残っている
            }
            else if (receivedIds.Count == 1 && unreceivedCount == 0)
            {
                message = TextManager.GetString("PRESENT_RECEIVED_ONE"); // 1アイテム受け取り
            }
            else if (receivedIds.Count > 0 && unreceivedCount == 0)
            {
                message = TextManager.GetString("PRESENT_RECEIVED_ALL");   // 全部受け取り
            }
        }

        // Moves back to the last page when the receive shrank the page count; page 3 with pages
        // now 2 fetches page 2.
        if (currentPageNumber > pages)
        {
            currentPageNumber = pages;
        }

        // プレゼントボックスのアイテムの最新情報を得る
        UpdatePresentBoxItem(() =>
        {
            // Runs only when the refetch completes, so subscribers to onReflectReceivePresent see
            // the new UserInfo and the dialog opens after the list is current.
            WebAPIManager.GetInstance().UserInfo = userInfo;
            if (onReflectReceivePresent != null)
            { 
                onReflectReceivePresent();
            }

            // The dialog is parented to this panel's parent and has only a Yes button.
            YesNoDialogPanel.CreateDialog(transform.parent, message, TextManager.GetString("PRESENT_RECEIVED_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
        });
    }

    /// <summary> 前のページに戻る </summary>
    private void OnBackButton()
    {
        // Going back from page 1 wraps to the last page; page 1 of 3 becomes 3.
        currentPageNumber--;
        if (currentPageNumber < 1)
        {
            currentPageNumber = maxPageNumber;
        }

        UpdatePresentBoxItem();
    }

    /// <summary> 次のページに進む </summary>
    private void OnNextButton()
    {
        // Going forward past the last page wraps to 1; page 3 of 3 becomes 1.
        currentPageNumber++;
        if (currentPageNumber > maxPageNumber)
        {
            currentPageNumber = 1;
        }

        UpdatePresentBoxItem();
    }
}
