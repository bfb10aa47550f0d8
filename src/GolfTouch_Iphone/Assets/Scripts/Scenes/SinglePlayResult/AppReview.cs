using System;
using UnityEngine;

/// <summary>
/// アプリのレビューのお願い
/// バーディー以上の結果を出したとき、まだお願いしていなければ一度だけレビューページへ誘う。終わったら next を呼ぶ
/// </summary>
public class AppReview
{
	private const string AskedKey = "AppReviewAsked";
	private const int ScoreToAsk = -1;

	public static void Check(Action next, int score)
	{
		if (score > ScoreToAsk || PlayerPrefs.GetInt(AskedKey) != 0)
		{
			next();
			return;
		}

		PlayerPrefs.SetInt(AskedKey, 1);
		YesNoDialogPanel.Open(TextManager.GetString("APP_REVIEW_TITLE"), TextManager.GetString("APP_REVIEW_MESSAGE"),
			() =>
			{
				Application.OpenURL(UrlManager.GetUrl("APP_REVIEW"));
				next();
			},
			next);
	}
}
