/*
 * Hides or shows this object; Show restarts every child tweener from the beginning so the
 * animation replays.
 */
using UnityEngine;

public class Composition2RecommendedMessage : MonoBehaviour {
	public void Hide() {
		gameObject.SetActive(false);
	}

	public void Show() {
		gameObject.SetActive(true);

		UITweener[] tweeners = GetComponentsInChildren<UITweener>();
		foreach(UITweener tweener in tweeners) {		
			// 今再生している場合は最初に戻す
			tweener.ResetToBeginning();
			tweener.Play(true);
		}
	}
}
