/*
 * On click, activates every object in the first list and then deactivates every object in the
 * second; an object in both lists ends inactive because that pass runs last.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetActiveButton : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> SetActiveObjectList = new List<GameObject>();
	[SerializeField]
	private List<GameObject> SetInactiveObjectList = new List<GameObject>();

	private void OnClick()
	{
		foreach( GameObject targetObj in SetActiveObjectList )
		{
			targetObj.SetActive( true );
		}

		foreach( GameObject targetObj in SetInactiveObjectList )
		{
			targetObj.SetActive( false );
		}
	}
}
