/*
 * Places 3D avatars over stage markers drawn by a UI camera. Each stage marker registered with
 * AddStageAvatarLocator gets a paired empty transform. Every LateUpdate, that transform is moved
 * to the matching point in front of the avatar camera. Avatars are parented to these transforms,
 * so they follow the stages. Stage numbers are 1-based and follow the order in which locators were
 * added. Member avatars appear one per second, each after its equipment has been fetched from the
 * web API.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Eagle;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TrialMapAvatarList : MonoBehaviour {

	/// <summary>
	/// Depth in front of the avatar camera's local origin at which avatars are placed.
	/// </summary>
	const float avatarPositionZ = 5.0f;
	const float addMemberAvatarInterval = 1.0f;

	[SerializeField]
	GameObject avatarPrefab;
	[SerializeField]
	Transform stageLocatorRoot;

	public Camera UiCamera { get; set; }

	Camera avatarCamera;
	/// <summary>
	/// Pairs a stage marker in UI space with the transform that carries its avatar in the avatar
	/// camera's space.
	/// </summary>
	class LocatorData {
		public Transform stageLocator;
		public Transform avatarLocator;
	}
	List<LocatorData> locatorList;

	static readonly Vector3 enemyStagePositionOffset = new Vector3(-0.3f, 0.0f, 0.0f);
	static readonly Vector3 memberAvatarPositionOffset = new Vector3(-1.0f, -0.1f, 0.0f);

	void Awake() {
		avatarCamera = GetComponentInChildren<Camera>();
		locatorList = new List<LocatorData>();
	}

	/// <summary>
	/// Runs in LateUpdate so it uses stage marker positions after this frame's movement.
	/// </summary>
	void LateUpdate() {
		UpdateAvatarLocator();
	}

	public void UpdateAvatarLocator() {
		foreach(LocatorData locator in locatorList) {
			Vector3 viewportPosition = UiCamera.WorldToViewportPoint(locator.stageLocator.position);
			// ViewportToWorldPoint takes z as distance from the camera; with a camera local z of
			// -10 this gives 10 + 5 = 15.
			viewportPosition.z = -avatarCamera.transform.localPosition.z + avatarPositionZ;
			locator.avatarLocator.position = avatarCamera.ViewportToWorldPoint(viewportPosition);
		}
	}

	public void AddStageAvatarLocator(Transform stageLocator) {
		LocatorData data = new LocatorData();
		data.stageLocator = stageLocator;
		data.avatarLocator = new GameObject().transform;
		locatorList.Add(data);

		// Names follow registration order, such as "Stage Locator01" for the first; the list index
		// is this count minus one.
		data.avatarLocator.gameObject.name = string.Format("Stage Locator{0:D2}", locatorList.Count);

		data.avatarLocator.SetParentInitialize(stageLocatorRoot);
	}

	public void ShowPlayerAvatar(int stageNumber, bool isEnemyStage, CharacterInfo character, CharacterEquipmentInfo equipment) {
		var script = AddAvatar(stageNumber, character, equipment);
		if(isEnemyStage) {
			script.transform.localPosition += enemyStagePositionOffset;
		}
	}

	public void ShowMembersAvatar(List<TrialMemberStageInfo> memberStageList) {
		StartCoroutine(ShowMembersAvatarCoroutine(memberStageList));
	}

	IEnumerator ShowMembersAvatarCoroutine(List<TrialMemberStageInfo> memberStageList) {
		foreach(TrialMemberStageInfo memberStage in memberStageList) {
			// The wait comes before each avatar, so even the first member appears only after one
			// second.
			yield return new WaitForSeconds(addMemberAvatarInterval);
			AddMemberAvatar(memberStage.stageNumber, memberStage.characterInfo);
		}
	}

	void AddMemberAvatar(int stageNumber, CharacterInfo character) {
		var api = WebAPIManager.GetInstance().WebAPI;
		// Captured in a local so the callback can test whether this object was destroyed while the
		// request was pending, since a destroyed Unity object compares equal to null.
		var gameObject = this.gameObject;

		var task = api.Interface.ListCharacterEquipmentAsync(character.Id)
			.OnComplete((t) => {
				// Failed requests add nothing here.
				if(!t.IsCompleted || gameObject == null) { return; }
				var script = AddAvatar(stageNumber, character, t.Result.CharacterEquipmentInfo);
				script.transform.localPosition += memberAvatarPositionOffset;
			});

		// The callback passed to StartTask re-issues this same request for the same stage and
		// character.
		api.StartTask(task, () => {
			AddMemberAvatar(stageNumber, character);
		}, false);
	}

	TrialMapAvatar AddAvatar(int stageNumber, CharacterInfo character, CharacterEquipmentInfo equipment) {
		// Stage numbers start at 1; out-of-range numbers or missing locators give null instead of
		// an avatar.
		int index = stageNumber - 1;
		if(index < 0 || index >= locatorList.Count) {
			return null;
		}

		var locator = locatorList[index];
		if(locator == null) { return null; }

		var gender = (GENDER)character.Gender;
		var script = CreateAvatar(gender, equipment).GetComponent<TrialMapAvatar>();
		script.CharacterInfo = character;
		script.EquipmentInfo = equipment;
		// The avatar tilts against the avatar camera, not the UI camera.
		script.Camera = avatarCamera;

		script.transform.SetParentInitialize(locator.avatarLocator);
		return script;
	}

	GameObject CreateAvatar(GENDER gender, CharacterEquipmentInfo equipment){
		GameObject avatar = Instantiate(avatarPrefab) as GameObject;
		AvatarModel model = avatar.GetComponent<AvatarModel>();
		
		model.Gender = gender;
		model.IsDefaultGolfClub = true;
		model.GenerateAvatar(equipment);
		// Sent by message, so whichever component on the avatar handles SetMotionHomePose puts it
		// in its home pose.
		model.SendMessage("SetMotionHomePose");
		
		return avatar;
	}
}
