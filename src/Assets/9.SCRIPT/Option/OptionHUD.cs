using UnityEngine;

/// <summary>
/// The option scene's root: the header's return goes back to the main menu, as the other screens' HUDs do.
/// </summary>
public class OptionHUD : MonoBehaviour {
	public void OnPressReturnButton(){
		Eagle.SceneSelector.LoadMainMenu ();
	}
}
