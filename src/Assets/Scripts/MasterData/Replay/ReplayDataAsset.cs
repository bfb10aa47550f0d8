/*
 * ScriptableObject asset holding one replay text string in its info field.
 */
using UnityEngine;

public class ReplayDataAsset : ScriptableObject {
	public string info;
}
