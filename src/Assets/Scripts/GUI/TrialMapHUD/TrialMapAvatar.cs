/*
 * Tilts an avatar model every frame according to where it sits on screen. Its horizontal offset
 * from the viewport centre turns it about Y, and its vertical offset tilts it about X. Camera must
 * be assigned before the first Update.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TrialMapAvatar : MonoBehaviour {

	public Camera Camera { get; set; }
	public CharacterEquipmentInfo EquipmentInfo { get; set; }
	public CharacterInfo CharacterInfo { get; set; }
	public AvatarModel Model { get { return GetComponent<AvatarModel>(); } }

	[SerializeField]
	private float originRotationX;

	[SerializeField]
	private float offsetRotationX;

	[SerializeField]
	private float originRotationY;

	[SerializeField]
	private float offsetRotationY;

	void Update() {
		AdjustAvatarRotation();
	}

	void AdjustAvatarRotation() {
		Vector3 viewportPosition = Camera.WorldToViewportPoint(transform.position);

		// Only the local copy of the viewport point changes here; offsets range from -0.5 to 0.5
		// for points on screen.
		float offsetX = viewportPosition.x -= 0.5f;
		float offsetY = viewportPosition.y -= 0.5f;
		
		// Vertical screen offset drives pitch and horizontal offset drives yaw: with
		// offsetRotationY 20 and viewport x 0.75, offsetX is 0.25 and yaw becomes originRotationY
		// + 5.
		float rotationX = originRotationX + offsetRotationX * offsetY;
		float rotationY = originRotationY + offsetRotationY * offsetX;
		
		transform.localRotation = Quaternion.Euler(rotationX, rotationY, 0);
	}
}
