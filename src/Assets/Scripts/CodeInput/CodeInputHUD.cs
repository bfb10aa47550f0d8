using UnityEngine;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

/// <summary>
/// コード入力画面 (招待コード・シリアルコード・合言葉)
/// Mode (SubMenuUI が設定する) の題名と入力欄、送信ボタンで選択中のキャラクターにコードを使い (UseInviteCode / UseSerialCode / UsePassCode)、
/// 結果のダイアログを出してプレゼント数 (AllPresentCount) をキャラクター情報に反映する (メインメニューが表示する)
/// </summary>
public class CodeInputHUD : UIBehaviour
{
	public static CodeType Mode = CodeType.INVITE;

	[SerializeField]
	private UICamera camera2D;
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UIInput codeInput;

	void Start()
	{
		LoadChildUI(camera2D.transform, "UIs/HeaderUI/Header UI");
		titleLabel.text = TextManager.GetString("CODE_INPUT_TITLE_" + Mode);
		SceneSelector.CloseNowLoading();
	}

	void OnSendButton()
	{
		WebAPIManager manager = WebAPIManager.GetInstance();
		API api = manager.WebAPI.Interface;
		int characterId = manager.UserInfo.SelectedCharacterId;
		string code = codeInput.value;
		Task task;
		switch (Mode)
		{
		case CodeType.SERIAL:
			task = api.UseSerialCodeAsync(characterId, code).OnComplete(t => { if (t.IsCompleted) OnCodeUsed(t.Result.Success, t.Result.AllPresentCount); });
			break;
		case CodeType.PASS:
			task = api.UsePassCodeAsync(characterId, code).OnComplete(t => { if (t.IsCompleted) OnCodeUsed(t.Result.Success, t.Result.AllPresentCount); });
			break;
		default:
			task = api.UseInviteCodeAsync(characterId, code).OnComplete(t => { if (t.IsCompleted) OnCodeUsed(t.Result.Success, t.Result.AllPresentCount); });
			break;
		}
		manager.WebAPI.StartTask(task);
	}

	void OnCodeUsed(bool success, int allPresentCount)
	{
		WebAPIManager.GetInstance().CharacterInfo.PresentItemCount = allPresentCount;
		YesNoDialogPanel.Open(titleLabel.text, TextManager.GetString(success ? "CODE_INPUT_SUCCESS" : "CODE_INPUT_FAILURE"));
	}

	void OnPressReturnButton()
	{
		SceneSelector.LoadMainMenu();
	}
}
