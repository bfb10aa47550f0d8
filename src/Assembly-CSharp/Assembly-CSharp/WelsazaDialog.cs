/*
 * Shows a dialog under the 2D UI camera and runs one stored continuation when the dialog closes or
 * is skipped. The continuation lives in a static field, so only the callback from the latest
 * ShowDialog or CheckFlagAndShowDialog is pending, and it is cleared after it runs.
 */
using UnityEngine;
using Eagle.UI;

public class WelsazaDialog : MonoBehaviour
{
	[SerializeField]
	private UIToggle dontShowAgainCheck;
	[SerializeField]
	private UILabel boxDialogLabel;
	private static System.Action next = null;
	/// <summary>
	/// Runs the pending callback at most once, then clears it.
	/// </summary>
	private static void OnComplete()
	{
		if (next != null)
		{
			next();
			next = null;
		}
	}

	private static bool shouldShowWelsaza = false;
	//次のアクション前に呼ばれる
	public static bool ShouldShowWelsaza { get { return shouldShowWelsaza; } set { shouldShowWelsaza = value; } }

	public bool SkipOnComplete = false;
	void Awake()
	{
		string charaName = WebAPIManager.GetInstance().CharacterInfo.Name;
		this.boxDialogLabel.text = TextManager.Format("WELSAZA_GUIDANCE_DIALOG_MESSAGE", charaName);
	}

	private void OnCloseButton()
	{
		PlayerPrefsManager.SetBool<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.WelsazaDialog, this.dontShowAgainCheck.isChecked);
		GameObject.Destroy(this.gameObject);
		OnComplete();
	}
	private void OnOpenWelsazaWindow()
	{
		NoticeWebPanel.OpenWelsazaRegisterDialog();
		// With SkipOnComplete set, the pending callback is dropped before closing, so opening the
		// register page ends the chain.
		if (this.SkipOnComplete)
		{
			next = null;
		}
		this.OnCloseButton();
	}

	private static bool IsWelsazaLogin()
	{
		return PlayerPrefsManager.GetString<PlayerPrefsManager.AppKey>(PlayerPrefsManager.AppKey.LoginId).StartsWith("welsaza/");
	}

	private static bool ShouldSkipDialog()
	{
		// The dialog is skipped when the user ticked "don't show again" or the login id begins
		// with "welsaza/"; the callback still runs immediately.
		return PlayerPrefsManager.GetBool<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.WelsazaDialog) || IsWelsazaLogin();
	}	

	public static void ShowDialog(System.Action onComplete = null, bool skipOnComplete = false)
	{
		next = onComplete;
		if (ShouldSkipDialog())
		{
			OnComplete();
			return;
		}
		var camera2DObj = UIBehaviour.Find2DUiCamera();
		GameObject dialogObject = UIBehaviour.LoadChildUIFromPrefab(camera2DObj, Resources.Load("UIs/WelsazaUI/Welsaza Dialog") as GameObject) as GameObject;
		WelsazaDialog dialog = dialogObject.GetComponent<WelsazaDialog>();
		dialog.SkipOnComplete = skipOnComplete;
	}

	public static void CheckFlagAndShowDialog(System.Action onComplete = null, bool skipOnComplete = false)
	{
		// The flag is one-shot and is reset before showing. When it is unset, the callback runs
		// straight away.
		if (ShouldShowWelsaza)
		{
			ShouldShowWelsaza = false;
			ShowDialog(onComplete, skipOnComplete);
		}
		else
		{
			next = onComplete;
			OnComplete();
		}
	}

	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		// Marks the back press as handled, then closes the same way as the close button.
		listener.EventReceived = true;
		this.OnCloseButton();
	}

}
