/*
 * Faces the camera by turning about the vertical axis only, aiming at the camera's x and z at this
 * object's own height.
 */
using UnityEngine;

public class LookAtCameraYonly : MonoBehaviour {
	public Camera cameraToLookAt;
	
	void Update() {
		Vector3 v = cameraToLookAt.transform.position - transform.position;
		v.x = v.z = 0.0f;
	    transform.LookAt( cameraToLookAt.transform.position - v );
	}
}
