/*
 * Each frame, moves this object on the UI camera to where the target plus offset appears through
 * the target camera, keeping its own z. It stays idle until all three references are set.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
	public Transform target;
	public Camera uiCamera;
	public Camera targetCamera;
	public Vector3 offset;

	void Update()
	{
		if(target == null || uiCamera == null || targetCamera == null)
			return;

		UpdatePosition(target.position + offset);
	}

	private void UpdatePosition(Vector3 worldPosition)
	{
		Vector3 screenPosition = targetCamera.WorldToScreenPoint(worldPosition);
		Vector3 result = uiCamera.ScreenToWorldPoint(screenPosition);
		result.z = transform.position.z;

		transform.position = result;
	}
}
