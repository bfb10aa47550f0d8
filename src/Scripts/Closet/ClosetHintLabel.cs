using UnityEngine;

/// <summary>
/// クローゼットのモードごとのヒント表示
/// </summary>
public class ClosetHintLabel : MonoBehaviour
{
	[SerializeField] private UILabel hintLabel;

	public void ChangeHint(string key)
	{
		hintLabel.text = TextManager.GetString(key);
	}
}
