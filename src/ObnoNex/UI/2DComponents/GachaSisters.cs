/*
 * Shows the sister by activating only the sprites from the gacha's atlas, sets her message and
 * tweens her in, and tweens her out on HideSister; until the tutorial is achieved she is never
 * shown.
 */
using UnityEngine;

public class GachaSisters : MonoBehaviour {

	[SerializeField] UISlicedSprite[] sprites;
	[SerializeField] UILabel message;
	[SerializeField] TweenPosition tween;

	public void UpdateGachaData(GACHA_DATA data)
	{
		message.text = data != null? data.sister_message : string.Empty;
		if (data != null)
			ShowSister(data.sister_atlas);
	}

	public void HideSister()
	{
		tween.Play(false);
	}

	public void ShowSister(string atlasName)
	{
		if (!TutorialManager.Instance.IsTutorialAchieved())
			return;
		foreach (UISlicedSprite sprite in sprites) 
		{
			sprite.gameObject.SetActive(sprite.atlas.name == atlasName);
		}
		tween.Play(true);
	}

}
