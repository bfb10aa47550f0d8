using UnityEngine;

public class UiBillboard : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Each frame forces world rotation to face negative Z, overriding any parent rotation.
		this.transform.rotation = Quaternion.LookRotation(Vector3.back);
	}
}
