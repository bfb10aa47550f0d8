using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// シナリオ（ScenarioTable で同じ名前を持つ行の並び）を順に再生する
/// 各行の value の NPC Window を開き、タップ（OnYesButtonClick / OnNoButtonClick）で次の行へ進み、
/// 最後の行を閉じたら onFinished を呼ぶ
/// </summary>
public class Scenario : MonoBehaviour
{
	List<SCENARIO_DATA> lines;
	int index;
	Action onFinished;
	NPCWindow window;

	public static void Play(string scenarioName, Action onFinished = null)
	{
		var scenario = new GameObject("Scenario " + scenarioName).AddComponent<Scenario>();
		scenario.lines = MasterDataManager.Instance.Get<ScenarioTable>().GetScenario(scenarioName);
		scenario.onFinished = onFinished;
		scenario.ShowNext();
	}

	void ShowNext()
	{
		if (index >= lines.Count) {
			Destroy(gameObject);
			if (onFinished != null) {
				onFinished();
			}
			return;
		}
		window = NPCWindow.Open(int.Parse(lines[index++].value), gameObject);
	}

	void OnYesButtonClick(GameObject sender)
	{
		Next();
	}

	void OnNoButtonClick(GameObject sender)
	{
		Next();
	}

	void Next()
	{
		window.Close();
		ShowNext();
	}
}
