/*
 * Spawns an effect under this object when a nice shot or auto putt message arrives, and passes a
 * finished tween on up the hierarchy.
 */
using UnityEngine;
using Eagle;

public class ShotTypeUI : MonoBehaviour {

	/// <summary>
	/// スイングタイプがナイスショット時に使用されるエフェクトオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject niceShot;

	/// <summary>
	/// スイングタイプがオートパット時に使用されるエフェクトオブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject autoPut;

	/// <summary>
	/// ナイスショット時に呼ばれる.
	/// </summary>
	private void OnNiceShot()
	{
		this.StartAnimation(this.niceShot);
	}
	
	/// <summary>
	/// オートパットショット時に呼ばれる.
	/// </summary>
	private void OnAutoPut()
	{
		this.StartAnimation(this.autoPut);
	}

	/// <summary>
	/// エフェクトアニメーションを始める.
	/// </summary>
	/// <param name="effect">Effect.</param>
	private void StartAnimation(GameObject effect)
	{
		// If the clone is not a GameObject, nothing is parented.
		GameObject obj = Object.Instantiate(effect) as GameObject;
		if(obj == null)	return;

		// The clone becomes a child of this transform through the Eagle extension.
		obj.transform.SetParentInitialize(this.transform);
	}

	private void OnTweenFinished()
	{
		// SendMessageUpwards calls OnShotTypeLabelFinished on this object and each of its
		// ancestors.
		this.SendMessageUpwards("OnShotTypeLabelFinished");
	}
}
