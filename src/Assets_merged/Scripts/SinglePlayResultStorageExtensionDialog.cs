/*
 * Dialog showing a before and an after value. Show stores the callback and activates the dialog,
 * and OnClick hides it before running that callback.
 */
using System;
using UnityEngine;

public class SinglePlayResultStorageExtensionDialog : MonoBehaviour 
{
	[SerializeField]
	UILabel	beforeLabel;
	[SerializeField]
	UILabel	afterLabel;

	Action onClick;
	
	public void Show(int before, int after, Action onClick) {
		beforeLabel.text = string.Format("{0}", before);
		afterLabel.text = string.Format("{0}", after);

		this.onClick = onClick;
		
		gameObject.SetActive(true);
	}
	
	void OnClick() {
		gameObject.SetActive(false);
		onClick();
	}
}
