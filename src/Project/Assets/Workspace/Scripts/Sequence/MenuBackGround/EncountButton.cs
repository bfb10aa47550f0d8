/*
 * Button message handler that asks the shared encounter instance to show its dialog.
 */
using UnityEngine;

public class EncountButton : MonoBehaviour
{	
	private void OnShowEncountDialog()
	{
		ChallengerEncount.Instance.ShowEncountDialog();
	}
}
