/*
 * Each frame, shows the target object only while its position, projected through the target
 * camera, lies inside a shared viewport rectangle. The rectangle spans x -0.1 to 1.1 and y 0 to 1.
 */
using System;
using UnityEngine;

public class EnableInCameraRect : MonoBehaviour
{
	private void Awake()
	{
		// The rect is static, so every instance's `Awake` rewrites the same values for all
		// instances.
		EnableInCameraRect.cameraProjectionArea = default(Rect);
		EnableInCameraRect.cameraProjectionArea.width = 1.2f;
		EnableInCameraRect.cameraProjectionArea.height = 1f;
		EnableInCameraRect.cameraProjectionArea.x = -0.1f;
	}

	private void Update()
	{
		this.UpdateActive();
	}

	public void UpdateActive()
	{
		this.targetGameObject.SetActive(this.ContainViewport(this.targetGameObject.transform.position));
	}

	private bool ContainViewport(Vector3 pos)
	{
		Vector3 position = this.targetCamera.WorldToViewportPoint(pos);
		// `Rect.Contains` with a `Vector3` tests only x and y, so viewport depth is ignored.
		return EnableInCameraRect.cameraProjectionArea.Contains(position);
	}

	public Camera targetCamera;

	public GameObject targetGameObject;

	private static Rect cameraProjectionArea;
}
