// 獲得したトロフィーを表示する。

using System.Collections.Generic;
using UnityEngine;

public class TrialStageResultTrophy : MonoBehaviour
{
    /// <summary>
    /// トロフィーの配列
    /// </summary>
    [SerializeField]
    private List<GameObject> cupList;

    private void Awake()
    {
        // The cups stay hidden until Show is called.
        cupList.ForEach(c => c.gameObject.SetActive(false));
    }

    public void Show(TrialStageResultData resultData)
    {
        for (var i = 0; i < cupList.Count; i++)
        {
            // The first TotalTrophyCount cups are shown, so trophies already held and newly earned
            // ones both appear; for example, 1 held plus 1 new with 3 cups shows two.
            cupList[i].gameObject.SetActive(i < resultData.TotalTrophyCount);
        }
    }
}
