/*
 * While this object is pressed, shows an effect prefab at its position under the 2D UI camera.
 * Release, drag or disable removes the effect. `Show` destroys any previous instance before
 * creating a new one.
 */
using UnityEngine;

public class InstantiateLongPressEffect : MonoBehaviour
{
	private void OnDisable()
	{
		this.Hide();
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			this.Show();
		}
		else
		{
			this.Hide();
		}
	}

	private void OnDrag(Vector2 delta)
	{
		this.Hide();
	}

	public void Hide()
	{
		if (this.effectInstance == null)
		{
			return;
		}
		NGUITools.Destroy(this.effectInstance);
	}

	public void Show()
	{
		this.Hide();
		GameObject gameObject = Resources.Load(this.prefabPath) as GameObject;
		this.effectInstance = NGUITools.AddChild(this.GetUi2dCamera().gameObject, gameObject);
		// The world position is copied, so the effect lines up with this object even though it is
		// parented to the camera.
		this.effectInstance.transform.position = base.transform.position;
	}

	private Camera GetUi2dCamera()
	{
		int cameraLayer = LayerMask.NameToLayer("2D UI");
		return NGUITools.FindCameraForLayer(cameraLayer);
	}

	private readonly string prefabPath = "UIs/Shareds/Long Press Effect";

	private GameObject effectInstance;
}
