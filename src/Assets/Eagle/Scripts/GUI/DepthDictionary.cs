/*
 * Maps NGUI sorting layer names to base panel depths. It moves every UIPanel under an object from
 * one layer to another while keeping each panel's offset within its layer.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DepthDictionary
{
	public readonly static Dictionary<string, int> depthMap = new Dictionary<string, int>{
		{"Back",              100},
		{"Other UI3",         200},
		{"Other UI2",         400},
		{"Other UI1",         600},
		{"Menu",              1000},
		{"Header",            1200},
		{"Gacha Window",      1300},
		{"Shop",              1400},
		{"SubMenuOnShop",     1500},
		{"HeaderOnShop",      1600},
		{"Chat",              1700},
		{"Tutorial",          1800},
		{"NPC Window",        1900},
		{"ShopOnDialog",      2000},
		{"SubMenuOnDialog",   2100},
		{"HeaderOnDialog",    2200},
        {"Web View",          2300},
		{"Small Loading",     2400},
		{"Large Loading",     2500},
		{"YesNo Dialog",      2600},
		{"Error",             5000},
	};

	public static void ChangeSortingLayerAndDepth (GameObject target, string sortingLayerNameFrom, string sortingLayerNameTo)
	{
		if (!target) {
			return;
		}
	
		// The true argument includes inactive children.
		var panels = target.GetComponentsInChildren<UIPanel> (true);
		foreach (var panel in panels) {
			if (panel.sortingLayerName == sortingLayerNameFrom) {
				panel.sortingLayerName = sortingLayerNameTo;
				// Example: depth 1215 moving to "Shop" keeps 1215 % 100 = 15 and becomes 1400 + 15
				// = 1415. Any offset of 100 or more is dropped, and a name missing from depthMap
				// throws KeyNotFoundException.
				panel.depth = depthMap [sortingLayerNameTo] + panel.depth % 100;
			}
		}
	}
}
