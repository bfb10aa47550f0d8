/*
 * Loads the top entries of all four ranking categories in one request and fills a RankingTopTable
 * for each. Each LoadRankingDetails handler stores its category's RankType value under
 * "RankingDetailsActiveTab", then loads the details scene. There, RankingDetailsContents and
 * RankingButton read that key in Awake to pick the starting tab and the lit button.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Eagle;

public class RankingTop : MonoBehaviour
{
    [SerializeField]
    private RankingTopTable medalCountTable;
    [SerializeField]
    private RankingTopTable classPointTable;
    [SerializeField]
    private RankingTopTable winCountTable;
    [SerializeField]
    private RankingTopTable playPointTable;

    void Awake()
    {
        GetRanking();
    }

    private void GetRanking()
    {
        var webAPI = WebAPIManager.GetInstance();

        var task = webAPI.WebAPI.Interface.RankingTopAsync(webAPI.CharacterInfo.Id)
            .OnComplete((t) =>
            {
                // Tables are filled only when the request completes; the retry callback reruns the
                // whole request.
                if (t.IsCompleted)
                {
                    medalCountTable.Setup(t.Result.MedalCountRankings);
                    classPointTable.Setup(t.Result.ClassPointRankings);
                    winCountTable.Setup(t.Result.WinCountRankings);
                    playPointTable.Setup(t.Result.PlayPointRankings);
                }
            });

        webAPI.WebAPI.StartTask(task, () => { GetRanking(); }, true);
    }

    private void LoadRankingDetailsMedalCount()
    {
        // This must be registered before the scene load, because the details scene reads the key
        // in Awake.
        SharedObjectManager.Register("RankingDetailsActiveTab", (int)RankingButton.RankType.Medal);
        SceneSelector.LoadRankingDetails();
    }

    private void LoadRankingDetailsClassPoint()
    {
        SharedObjectManager.Register("RankingDetailsActiveTab", (int)RankingButton.RankType.ClassPoint);
        SceneSelector.LoadRankingDetails();
    }

    private void LoadRankingDetailsWinCount()
	{
		SharedObjectManager.Register("RankingDetailsActiveTab", (int)RankingButton.RankType.WinCount);
		SceneSelector.LoadRankingDetails();
	}

	private void LoadRankingDetailsPlayPoint()
	{
		SharedObjectManager.Register("RankingDetailsActiveTab", (int)RankingButton.RankType.PlayPoint);
		SceneSelector.LoadRankingDetails();
	}
}
