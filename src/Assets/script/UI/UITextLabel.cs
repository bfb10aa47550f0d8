/*
 * On Awake, writes the localized text for key into the target label, falling back to this object's
 * own UILabel.
 */
using UnityEngine;

public class UITextLabel : MonoBehaviour
{
	[SerializeField]
	string key;
	[SerializeField]
	UILabel target;
	
	void Awake()
	{
		if( target == null)
		{
			target = GetComponent<UILabel>();
		}
		target.text = TextManager.GetString(key);
	}
}
