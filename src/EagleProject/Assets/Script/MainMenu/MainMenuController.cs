using UnityEngine;
using Solleren.Eagle.Network;
using Eagle;
using Solleren.IteratorTasks;

/// <summary>
/// メインメニューの制御
/// ログイン中のキャラクターをプレゼントボックス、アバター、吹き出しに反映し、
/// ログインボーナス、お知らせの順に表示する（お知らせはログインしてから一度だけ）
/// 保留中の挑戦者がいれば遭遇ボタンを出し、チュートリアルの段階があればそれを始める
/// 解放済みホールの一覧がまだなければ読んでおく
/// </summary>
public class MainMenuController : MonoBehaviour {

	public static readonly string SharedKeyNoticeShown = "MainMenuNoticeShown";

	[SerializeField]
	MainMenuAvatarList avatarList;

	MainMenuHUD hud;

	void Start() {
		hud = FindObjectOfType<MainMenuHUD>();

		var manager = WebAPIManager.GetInstance();
		hud.UpdatePresentBoxInfo(manager.CharacterInfo.PresentItemCount);

		AddAvatar(manager.CharacterInfo, manager.CharacterEquipmentInfo);
		avatarList.IsRotateEnable = true;
		avatarList.onRotationStart += hud.Balloons.Hide;
		avatarList.onRotationFinished += OnRotationFinished;
		hud.ShowAvatarRotationArrow(avatarList.AvatarCount > 1);
		hud.ShowEncountButton(ChallengerEncount.Instance.IsReserve());
		TutorialManager.Instance.SetUpTutorial(() => {
			TutorialManager.Instance.AttachCover(hud.ui2dCamera.transform);
			if (TutorialManager.Instance.Fsm != null) {
				hud.SetFsmVariables();
			}
			TutorialManager.Instance.SendEvent("TUTORIAL START");
		});

		SceneSelector.CloseNowLoading();
		LoginBonus.ShowLoginBonus(OpenNotice, hud.AddPresentBoxCount);
		if (SharedObjectManager.Get(Hole.sharedKeyUnlockHoleList) == null) {
			LoadUnlockedHoles();
		}
	}

	// コース選択が読むキャラクターの解放済みホール（チュートリアル中は TutorialManager が読む）
	void LoadUnlockedHoles() {
		var api = WebAPIManager.GetInstance().WebAPI;
		var task = api.Interface.UnlockedHoleListAsync(WebAPIManager.GetInstance().UserInfo.SelectedCharacterId)
			.OnComplete(t => {
				if (t.IsCompleted) {
					SharedObjectManager.Register(Hole.sharedKeyUnlockHoleList, t.Result.UnlockedHoles);
				}
			});
		api.StartTask(task, LoadUnlockedHoles, true);
	}

	void AddAvatar(CharacterInfo character, CharacterEquipmentInfo equipment) {
		var avatar = avatarList.AddAvatar(character, equipment);
		if (avatar == null) {
			return;
		}
		avatar.onClickAvatar += hud.ToggleMiniProfileWindow;
		hud.Balloons.AddBalloon(avatar.gameObject, hud.ui2dCamera.GetComponent<Camera>(), avatarList.UsingCamera, character, equipment);
	}

	void OnRotationFinished() {
		hud.Balloons.Show();
		hud.UpdateMiniProfileInfo(avatarList.FirstAvatar);
	}

	void OpenNotice() {
		if (SharedObjectManager.Get(SharedKeyNoticeShown) != null) {
			return;
		}
		SharedObjectManager.Register(SharedKeyNoticeShown, true);
		hud.OpenNotice(() => {});
	}
}
