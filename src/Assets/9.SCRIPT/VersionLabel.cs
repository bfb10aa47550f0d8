/*
 * Writes the static version string into the UILabel on the same object when it wakes.
 */
using UnityEngine;

public class VersionLabel : MonoBehaviour {
	public static readonly string version = "v1.0.0";
	public static readonly int clientVersion = 142;
	private UILabel label;

	void Awake() {
		label = GetComponent<UILabel>();
		label.text = VersionLabel.version;
	}
}
