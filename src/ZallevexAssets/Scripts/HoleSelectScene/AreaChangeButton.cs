/*
 * Left and right clicks ask this object and its ancestors to load the previous or next hole-select
 * scene.
 */
using UnityEngine;

public class AreaChangeButton : MonoBehaviour
{

	void OnClickLeftButton()
	{
		SendMessageUpwards("LoadPrevHoleSelectScene");
	}

	void OnClickRightButton()
	{
		SendMessageUpwards("LoadNextHoleSelectScene");
	}
}
