/*
 * Stores text entries as a serialized key/value list inside a ScriptableObject. ReadData fills the
 * list in the editor from TextManager's dictionary, and GetData hands it to readers.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TextDataKeyValue
{
	public string key;
	public string value;
	public TextDataKeyValue(string key, string value)
	{
		this.key = key;
		this.value = value;
	}
}

public class TextDataAsset : ScriptableObject {
	
	[SerializeField]
	private List<TextDataKeyValue> textDataList;
	
	/// <summary>
	/// ローカルのデータをアセット化するために使用する.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	public void ReadData()
	{
		TextManager tm = TextManager.Instance;

		// Replaces any earlier entries and copies the dictionary in its enumeration order. It then
		// destroys the TextManager's GameObject immediately, as edit-mode code requires.
		this.textDataList = new List<TextDataKeyValue>();
		foreach (KeyValuePair<string, string> d in tm.textDictionary)
		{
			this.textDataList.Add(new TextDataKeyValue(d.Key, d.Value));
		}

		Object.DestroyImmediate(tm.gameObject);
	}
	
	public List<TextDataKeyValue> GetData()
	{
		// Returns the stored list itself, so any change a caller makes alters the asset's data.
		return textDataList;
	}
}
