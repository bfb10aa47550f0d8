//------------------------------------------------------------------------------
//
//	CameraSliderUI.cs
//
//------------------------------------------------------------------------------
using UnityEngine;

public class CameraSliderUI : MonoBehaviour {
	[SerializeField]
	private UISlider		cameraSlider			= null;
	
	[SerializeField]
	private UIEventTrigger	thumbnailEventTrigger	= null;

	// MonoBehaviourのイベントを設定する
	public void SetupEventDelegate(MonoBehaviour target)
	{
		// 通常はUISliderにセットしているソースからEventDelegateを作る
		EventDelegate onChangeEventDelegate = new EventDelegate(target, "OnSliderChange");
		// The parameter binds the handler's first argument to the slider's sliderValue member, so
		// target's OnSliderChange gets the current value on each change; that method needs one
		// parameter for parameters[0] to exist.
		EventDelegate.Parameter onChangeParameter = new EventDelegate.Parameter(cameraSlider, "sliderValue");
		onChangeEventDelegate.parameters[0] = onChangeParameter;
		EventDelegate.Add(cameraSlider.onChange, onChangeEventDelegate);

		// つまみから指を離したとき
		onChangeEventDelegate = new EventDelegate(target, "OnlReleaseSliderThumb");
		// Lifting a finger off the thumb calls target's OnlReleaseSliderThumb by name with no
		// bound parameters; the same local variable is reused for this second delegate.
		EventDelegate.Add(thumbnailEventTrigger.onRelease, onChangeEventDelegate);
	}
}
