using UnityEngine;

/// <summary>
/// Activation controller.
/// </summary>
public class ActivationController : MonoBehaviour {
	/// <summary>
	/// Raises the press return button event.
	/// </summary>
	public void OnPressReturnButton(){
		// Always leaves for the main menu, whatever state the scene is in.
		Eagle.SceneSelector.LoadMainMenu ();
	}
}
