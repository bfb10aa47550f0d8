/*
 * Effect row holding male and female prefab paths and two attach node names.
 */
using System;

[System.Serializable]
public class ITEM_EFFECT_DATA : DATA
{
	public string prefabPathMale;
	public string prefabPathFemale;
	public string attachNode1;
	public string attachNode2;
}
