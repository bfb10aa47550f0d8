/*
 * Any press on this screen sends CloseSkillTable to the root object.
 */
using UnityEngine;

public class SkillSelectScreen : MonoBehaviour 
{
	void OnPress(bool isPressed)
	{
		if (!isPressed) {
			return;
		}

		transform.root.SendMessage("CloseSkillTable");
	}
}
