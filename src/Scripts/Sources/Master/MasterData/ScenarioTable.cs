/*
 * Loads scenario rows numbered in file order. Each row holds a name, a window type, a value, and
 * yes and no events read from the "yes" and "no" columns. GetScenario returns every row that
 * shares a given name, as copies in file order, or an empty list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SCENARIO_DATA : DATA
{
	public string name;
	public string window_type;
	public string value;
	public string yes_event;
	public string no_event;
}

public class ScenarioTable : TableBase<ScenarioTable, SCENARIO_DATA>
{
	int code = 0;

	protected override void AddData(FieldReader reader)
	{
		SCENARIO_DATA data = new SCENARIO_DATA();
		data.code = ++code;
		data.name = reader.Get("name");
		data.window_type = reader.Get("window_type");
		data.value = reader.Get("value");
		data.yes_event = reader.Get("yes");
		data.no_event = reader.Get("no");

		Add(data);
	}

	/// <summary>
	/// シナリオを取得します
	/// </summary>
	/// <param name="scenarioName"></param>
	/// <returns></returns>
	public List<SCENARIO_DATA> GetScenario(string scenarioName)
	{
		return All().FindAll(data =>
			{
				return data.name == scenarioName;
			});
	}
}
