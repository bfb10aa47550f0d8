/*
 * Shows the box gacha explanation only while its feature flag is on and the user has not opted
 * out. It saves the don't-show-again toggle whenever it closes.
 */
using UnityEngine;
using Eagle;

public class BoxGachaExplainDialog : MonoBehaviour {

    //--------------------------------
    //serializableフィールド
    //--------------------------------
    [SerializeField] UIToggle dontShowAgainCheck;


	void OnCloseButton(){
        // The toggle is saved on every close, including the Android back button path. Closing with
        // it unchecked makes the dialog show again next time.
        PlayerPrefsManager.SetBool<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.BoxGachaExplainDialog, dontShowAgainCheck.isChecked);
		gameObject.SetActive(false);
	}

	public void ShowDialog(){
        if (!EnabledFeatures.Instance.IsFeatureEnabled("BoxGachaExplainDialog")) {
            return;
        }

        if(PlayerPrefsManager.GetBool<PlayerPrefsManager.UserKey>(PlayerPrefsManager.UserKey.BoxGachaExplainDialog)){
            return;
        }

        this.gameObject.SetActive(true);
	}

	public void OnAndroidBackButton( AndroidBackListener listener )
	{
		listener.EventReceived = true;
		this.OnCloseButton();
	}
}
