/*
 * Parses a text asset of `name,endpoint` lines into a dictionary and fills a popup with the names.
 * When the popup value changes, it passes the matching endpoint to the manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugAPISelector : MonoBehaviour
{
	private void Start()
	{
		this.apiEndpoints = new Dictionary<string, string>();
		foreach (string text in this.apiEndpointList.text.Split(new char[]
		{
			'\n'
		}))
		{
			// Blank lines are skipped. A line without a comma makes `array2[1]` throw, and a
			// repeated name makes `Add` throw.
			if (!string.IsNullOrEmpty(text))
			{
				string[] array2 = text.Trim().Split(new char[]
				{
					','
				});
				this.apiEndpoints.Add(array2[0], array2[1]);
			}
		}
		this.apiEndpointsPopup.items.Clear();
		foreach (string item in this.apiEndpoints.Keys)
		{
			this.apiEndpointsPopup.items.Add(item);
		}
	}

	public void OnAPIEndpointChanged()
	{
		string text;
		// Unknown popup values and a missing manager are ignored.
		if (this.apiEndpoints.TryGetValue(this.apiEndpointsPopup.value, out text) && this.manager != null)
		{
			this.manager.OnAPIEndpointChanged(text);
		}
	}

	[SerializeField]
	private TextAsset apiEndpointList;

	[SerializeField]
	private UIPopupList apiEndpointsPopup;

	private Dictionary<string, string> apiEndpoints;

	public WebAPIManager manager;
}
