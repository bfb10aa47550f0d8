/*
 * Button handlers that switch scene to the locker room, to the gacha with argument 0, or to hole
 * select.
 */
using UnityEngine;
using Eagle;

public class SinglePlayResultMenu : MonoBehaviour 
{
	public GameObject lockerButton;
	public GameObject gachaButton;
	public GameObject holeSelectButton;
	
	void OnPressLockerRoomSelectButton()
	{
		SceneSelector.LoadLockerRoom();
	}
	
	void OnPressGachaSelectButton()
	{
		SceneSelector.LoadGacha(0);
	}
	
	void OnPressHoleSelectButton()
	{
		SceneSelector.LoadHoleSelect();
	}
}
