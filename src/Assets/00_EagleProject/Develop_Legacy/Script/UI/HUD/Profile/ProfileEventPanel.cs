/*
 * Lists the character's event score logs as grid cards, shows a no-data label when the list is
 * empty, and asks the grid to reposition once after all cards are added.
 */
using Eagle.UI;
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using System.Linq;

public class ProfileEventPanel : UIBehaviour
{
    [SerializeField] private UIGrid grid;
    [SerializeField] private UILabel nodataLabel;

    /// <summary> イベント情報をセット </summary>
    public void SetInfo(List<AllEventScoreLogInfo> eventLogs)
    {
        if (eventLogs.Count() == 0)
        {
            nodataLabel.gameObject.SetActive(true);
            nodataLabel.text = TextManager.GetString("PROFILE_EVENT_NO_DATA");
        }

        foreach (AllEventScoreLogInfo info in eventLogs)
        {
            AddCard(info);
        }

        //アクティブをいじると自動整列がいつまでも差えないので
        //設定し終わった最後に１回整列
        grid.repositionNow = true;
    }

    public void AddCard(AllEventScoreLogInfo info)
    {
        var term = info.EventTerm;
        var name = info.EventName;
        // The format text is looked up as PROFILE_EVENT_TYPE_ plus EventCode, so each code needs
        // its own entry, with Score01 to Score03 filling {0} to {2}.
        var record = string.Format(TextManager.GetString("PROFILE_EVENT_TYPE_" + info.EventCode), info.Score01, info.Score02, info.Score03);

        var obj = LoadChildUIFromPath(grid.transform, "UIs/ProfileHUD/Profile Event BackLog Card");
        obj.GetComponent<ProfileEventCard>().SetInfo(term, name, record);
    }
}
