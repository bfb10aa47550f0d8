/*
 * On start, unregisters equipment info and closes the loading screen; the start click loads the
 * Title scene.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Eagle;

public class ErrorController : MonoBehaviour {
	void Start () {
        CharacterEquipmentInfo.UnregisterEquipmentInfo();
        SceneSelector.CloseNowLoading ();
	}
	
	void OnStartClick () {
		Application.LoadLevel ("Title");
	}
}
