//------------------------------------------------------------------------------
//
//	ClubSelector.cs
//
//------------------------------------------------------------------------------
using UnityEngine;

public class ClubSelector : MonoBehaviour
{
	// Inspector
	[SerializeField]
	private ClubSelectButton clubSelectButton;

	/// <summary>
	/// Goes through the button's setter, which also refreshes its icon.
	/// </summary>
	public void SetClub(GolfClubEnum golfClub) {
		this.clubSelectButton.GolfClub = golfClub;
	}

	// Use this for initialization
	private void Start () {
		this.clubSelectButton.onPress += this.OnPressClubSelectButton;
	}

	private void OnPressClubSelectButton(ClubSelectButton button) {
		// SendMessageUpwards finds ShowClubTable on this object and its ancestors; the button
		// argument is not used.
		SendMessageUpwards("ShowClubTable");
	}
}
