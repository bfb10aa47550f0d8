/*
 * Shows a power value from 0 to 1 as a whole percentage on a UILabel, falling back to a label on
 * the same object when none is assigned.
 */
using UnityEngine;
using Eagle;

public class ShotPowerReceiver : MonoBehaviour
{
	[SerializeField]
    UILabel	LabelObject;

	private void SetPowerValue(float power)
	{
		// The cast truncates, so 0.999 shows as 99%.
		LabelObject.text = (((int)(power * 100.0f)).ToString() + "%");
	}

	public void Awake()
	{
		if(!LabelObject)
		{
			LabelObject = this.gameObject.GetComponent<UILabel>();
			if(!LabelObject)
			{
				Eagle.Debug.Logger.Write(this.gameObject.name + " : UILabel not attached.");
			}
		}
		SetPowerValue(0.0f);
	}

	public void OnPowerChange(float power)
	{
		LabelObject.text = (((int)(power * 100.0f)).ToString() + "%");
	}
}
