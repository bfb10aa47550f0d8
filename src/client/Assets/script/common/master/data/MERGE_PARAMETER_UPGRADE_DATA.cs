/*
 * Row holding a list of integer parameter values.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class MERGE_PARAMETER_UPGRADE_DATA : DATA
{
	public List<int> parameter;
}
