/*
 * When the hole-select screen starts, matches every Hole below this object, inactive ones
 * included, against the player's unlocked hole records for the selected course. Each hole gets its
 * record, or null to stay locked, plus its course atlas. The tutorial start event fires
 * afterwards.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using System.Collections.Generic;
using Eagle;

public class HoleIconRoot : MonoBehaviour
{
	private void Start()
	{
		UpdateHoleObjects();

		TutorialManager.Instance.SendEvent("TUTORIAL START", false);
	}

	private void UpdateHoleObjects()
	{
		int courseId = (int) SharedObjectManager.Get(CourseButton.sharedKeySelectCourse);
		List<CharacterHoleInfo> infoList = CharacterHoleInfo.GetUnlockedHoleInfoList();

		Hole[] holes = GetComponentsInChildren<Hole>(true);
		foreach (Hole hole in holes)
		{
			// A record matches only when course code, hole number and category all agree; Find
			// returns null when none does.
			CharacterHoleInfo info = infoList.Find(info2 => info2.GetHoleData().master_course_code == courseId &&
			                                       info2.GetHoleData().hole_num == hole.holeNum && info2.GetHoleData().category == hole.holeCategory);
			hole.SetHoleInfo(info);

			// アトラスを変更する
			string atlasFormat = "UIs/HoleSelectHUD/Atlas/HoleChoiceIcon{0:D2}";
			var atlasPath = string.Format(atlasFormat, courseId);
			var atlas = Resources.Load(atlasPath) as GameObject;

			if (atlas != null)
			{
				var uiAtlas = atlas.GetComponent<UIAtlas>();
				hole.SetAtlas(uiAtlas);
			}
		}

	}
}
