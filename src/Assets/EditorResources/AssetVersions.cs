/*
 * Serializable list of asset names with integer CRC values, stored as a ScriptableObject.
 */
using UnityEngine;

[System.Serializable]
public class AssetVersion
{
	public string name;
	public int crc;
}

[System.Serializable]
public class AssetVersions : ScriptableObject {
	public AssetVersion[] versions;
}
