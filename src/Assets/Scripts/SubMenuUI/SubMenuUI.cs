/*
 * Builds the sub-menu's shortcut buttons and routes their clicks. senderToProcDict maps each
 * button's GameObject name to a "kind/param" action. Awake shows each named button that exists,
 * then hides or shows feature-gated ones from EnabledFeatures flags. OnClickShotcutButton looks up
 * the clicked button's name, splits its action and dispatches to a scene load, an in-game dialog,
 * an embedded web panel or the external browser. Defining UNITY_ANDROID here keeps this file's
 * calls to methods marked Conditional("UNITY_ANDROID").
 */
#define UNITY_ANDROID


using System.Collections.Generic;
using UnityEngine;
using Eagle;

public class SubMenuUI : MonoBehaviour
{
	HeaderUI headerUI;
	[SerializeField] GameObject noticeWebPanelPrefab;
	[SerializeField] GameObject YesNoDialogPrefab;
	[SerializeField] int HoleUnlockCode;
	private bool CNT_Trial_Status;

	/// <summary>
	/// Keys must equal button GameObject names. Values are "kind/param", where kind is scene,
	/// dialog, webpage or browser and param picks the target within that kind.
	/// </summary>
	Dictionary<string, string> senderToProcDict = new Dictionary<string, string>(){
		{"Trade Shop",       "scene/TradeShop"},
		{"How To Play",      "browser/HOW_TO_PLAY"},
		{"News",             "webpage/NEWS"},
		{"Home",             "scene/MainMenu"},	
		{"Contact",          "dialog/Contact"},
		{"Ranking",          "scene/Ranking"},
		{"Replay Battle",    "scene/ReplayCourseSelect"},
		{"Single Play",      "scene/CourseSelect"},
		{"Trial",            "scene/Trial"},
		{"Avatar Customize", "scene/AvatarCustomize"},
		{"Closet",           "scene/Closet"},
		{"Composition",      "scene/Composition"},
		{"Locker",           "scene/LockerRoom"},
		{"VisualLocker",       "scene/VisualLockerRoom"},
		{"CP Info",          "dialog/CpInfo"},
		{"Present Box",      "scene/Presentbox"},
		{"CP Charge",        "dialog/CpCharge"},
		{"Gacha",            "scene/Gacha"},
		{"Config",           "scene/Config"},
		{"Profile",          "dialog/Profile"},
		{"Item Shop",        "scene/ItemShop"},
		{"Team",             "scene/Guild"},
		{"Serial Code",      "scene/SerialCodeInput"},
		{"Invite Code",      "scene/InviteCodeInput"},
		{"Watch Word Code",  "scene/WatchWordCodeInput"},
		{"Welsaza",         "dialog/WelsazaLogin"},
		{"Official Site",    "browser/OFFICIAL_SITE"},
		{"Help",             "browser/HELP"},
		{"Activation",       "scene/Activation"},
		{"Reset",            "scene/Reset"},
		{"ReplayBattleSeason2", "scene/ReplayBattleSeason2"},
		{"Terms Of Service",    "webpage/TERMS_OF_SERVICE_ANDROID"},
		{"Privacy Policy",      "webpage/PRIVACY_POLICY"},
	};

	void SplitToProcAndValue( string src, out string proc, out string value )
	{
		// Exactly one '/' is required. "scene/TradeShop" gives proc "scene" and value "TradeShop",
		// while a string with no slash or with two gives "none" for both.
		var words = src.Split( '/' );
		if ( 2 == words.Length )
		{
			proc = words[0];
			value = words[1];
		}
		else
		{
			proc = "none";
			value = "none";
		}
	}


	void Awake()
	{
		var grid = transform.FindChild( "Menu Button Panel/Menu Button Grid" );

		// The parameterless overload returns only active transforms, the grid itself included, so
		// the name search below finds only buttons that are active at this point.
		var buttonRoots = grid.GetComponentsInChildren<Transform>();

		foreach ( var state in senderToProcDict )
		{	
			GameObject button = null;

			// Takes the first transform with a matching name.
			foreach ( var trans in buttonRoots )
			{
				if ( trans.name == state.Key )
				{
					button = trans.gameObject;
					break;
				}
			}

			if ( null == button )
				continue;

			{
				string state_proc, value;
				SplitToProcAndValue(state.Value, out state_proc, out value);
				// Every value in the current table splits cleanly, so each found button is
				// switched on here before the feature gates below may hide it again.
				if(state_proc == "none")
				{
					button.SetActive( false );
				}
				else
				{
					button.SetActive (true);
				}
			}



			// Order matters: Serial Code and Watch Word Code are first forced off, and the Android
			// check below turns them back on only when its flag is enabled. Each helper acts only
			// on its own key and leaves other buttons untouched.
			SetEnableSerialCodeButton( state.Key, button, false );
			HideCodeInputMenuButtonOfAndroid( state.Key, button );
			HideInviteCodeInputMenuButtonOfAndroid( state.Key, button );
			// VisualLocker and ReplayBattleSeason2 are gated on every platform, not only Android.
			HideVisualLockerButton( state.Key, button );
			HideReplayBattleSeason2Button ( state.Key, button);
		}
	}


	/// <summary>
	/// Calls to this are kept only where UNITY_ANDROID is defined, which the #define at the top
	/// ensures for this file. One flag governs both Serial Code and Watch Word Code.
	/// </summary>
	[System.Diagnostics.Conditional ( "UNITY_ANDROID" ) ]
	void HideCodeInputMenuButtonOfAndroid( string key, GameObject go )
	{
		bool isEnabled = EnabledFeatures.Instance.IsFeatureEnabled ("SerialCodeOfAndroid");
		SetEnableSerialCodeButton( key, go, isEnabled );
	}

	[System.Diagnostics.Conditional("UNITY_ANDROID")]
	void HideInviteCodeInputMenuButtonOfAndroid(string key, GameObject go)
	{
		bool isEnabled = EnabledFeatures.Instance.IsFeatureEnabled("InviteCodeOfAndroid");
		SetEnableInviteCodeButton(key, go, isEnabled);
	}

	/// <summary>
	/// Follows the same pattern as the Android variant but uses the iOS flag; calls to it are kept
	/// only where UNITY_IPHONE is defined.
	/// </summary>
	[System.Diagnostics.Conditional ( "UNITY_IPHONE" ) ]
	void HideCodeInputMenuButtonOfiOS( string key, GameObject go )
	{
		bool isEnabled = EnabledFeatures.Instance.IsFeatureEnabled ("SerialCodeOfiOS");

		SetEnableSerialCodeButton( key, go, isEnabled );
	}

	[System.Diagnostics.Conditional("UNITY_IPHONE")]
	void HideInviteCodeInputMenuButtonOfiOS(string key, GameObject go)
	{
		bool isEnabled = EnabledFeatures.Instance.IsFeatureEnabled("InviteCodeOfiOS");
		SetEnableInviteCodeButton(key, go, isEnabled);
	}


	/// <summary>
	/// Switches only the Serial Code and Watch Word Code buttons; every other key passes through
	/// unchanged.
	/// </summary>
	void SetEnableSerialCodeButton( string key, GameObject go, bool isEnabled )
	{
		switch ( key )
		{
		case "Serial Code":
		case "Watch Word Code":
			go.SetActive( isEnabled );
			break;
		default:
			break;
		}
	}

	void SetEnableInviteCodeButton(string key, GameObject go, bool isEnabled)
	{
		switch (key)
		{
		case "Invite Code":
			go.SetActive(isEnabled);
			break;
		default:
			break;
		}
	}

	void HideVisualLockerButton( string key, GameObject go)
	{
		// Whether the VisualLocker button is shown follows the EnableVisualEquip flag.
		bool isEnabled = EnabledFeatures.Instance.IsFeatureEnabled("EnableVisualEquip");
		SetEnableVisualLockerButton(key, go, isEnabled);
	}

	void SetEnableVisualLockerButton(string key, GameObject go, bool isEnabled)
	{
		switch(key)
		{
			case "VisualLocker":
				go.SetActive(isEnabled);
				break;
			default:
				break;
		}
	}

	void HideReplayBattleSeason2Button ( string key, GameObject go)
	{
		bool isEnabled = EnabledFeatures.Instance.IsFeatureEnabled( "ReplayBattleSeason2" ) ;
		switch ( key )
		{
			case "ReplayBattleSeason2":
				go.SetActive( isEnabled );
				break;
			default:
				break;
		}
	}

	void CheckCNT_TrialOpen()
	{
		// If HoleUnlockCode is not among the unlocked holes, CNT_Trial_Status keeps its previous
		// value, which starts as false. The trial therefore stays locked until that hole is
		// unlocked and cleared.
		if ( Solleren.Eagle.Network.CharacterHoleInfo.GetUnlockedHoleCodes().Contains(HoleUnlockCode) )
		{

			Solleren.Eagle.Network.CharacterHoleInfo holeInfo = Solleren.Eagle.Network.CharacterHoleInfo.GetUnlockedHoleInfo(HoleUnlockCode);
			CNT_Trial_Status = holeInfo.IsClear();

		}
	}

	void OpenCNT_Trial()
	{
		 
		// Relies on CheckCNT_TrialOpen having run just before, as LoadNextScene does. When locked,
		// a dialog with only a Yes button is shown under this menu's parent.
		if (CNT_Trial_Status)
		{
			SceneSelector.LoadTrial();
		}
		else
		{
			string msg = TextManager.GetString( "TRIAL_LOCKED_MESSAGE" );
			YesNoDialogPanel.CreateDialog ( transform.parent, msg, TextManager.GetString ("TRIAL_LOCKED_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_ONLY  );
			Debug.Log ("DEV DEBUG: Process has been called to Open the CNT Trial - No access");
		}
	}

	public void SetUpSubMenuInfo(HeaderUI headerUI)
	{
		// Until this is called, headerUI stays null, and clicks then leave the sub-menu open and
		// the header untouched.
		this.headerUI = headerUI;
	}

	void LoadNextScene(string nextScene)
	{
		
		// Most cases load their scene only if it is not already the current one, so tapping the
		// current scene's button does nothing.
		switch(nextScene)
		{
			case "MainMenu":
				if (!SceneSelector.IsMainMenu())
				{
					SceneSelector.LoadMainMenu();
				}
				break;
			case "ReplayCourseSelect":
				if (!SceneSelector.IsReplayHoleSetSelect())
				{
					SceneSelector.LoadReplayHoleSetSelect();
				}
				break;
			case "CourseSelect":
				if (!SceneSelector.IsCourseSelect())
				{
					SceneSelector.LoadCourseSelect();
				}
				break;
			case "Composition":
				if (!SceneSelector.IsComposition())
				{
					SceneSelector.LoadComposition();
				}
				break;
			case "LockerRoom":
				if (!SceneSelector.IsLockerRoom())
				{
					SceneSelector.LoadLockerRoom();
				}
				break;
			case "VisualLockerRoom":
				if (!SceneSelector.IsVisualLockerRoom())
				{
					SceneSelector.LoadVisualLockerRoom();
				}
				break;
			case "Gacha":
				if (!SceneSelector.IsGacha())
				{
					SceneSelector.LoadGacha(0);
				}
				break;
			case "Guild":
				if (!SceneSelector.IsGuild())
				{
					SceneSelector.LoadGuild();
				}
				break;
			case "Closet":
				if (!SceneSelector.IsCloset())
				{
					SceneSelector.LoadCloset();
				}
				break;
			case "Presentbox":
				if (!SceneSelector.IsPresentBox())
				{
					SceneSelector.LoadPresentBox();
				}
				break;
			case "ItemShop":
				if (!SceneSelector.IsItemShop())
				{
					SceneSelector.LoadItemShop(ShopHUD.Mode.Inventory, null, ShopHUD.DepthMode.None);
				}
				break;
			case "CodeInput":
				if (!SceneSelector.IsCodeInput())
				{
					SceneSelector.LoadCodeInput();
				}
				break;
			case "InviteCodeInput":
				// All code-input kinds share one scene, so it reloads when the mode differs even
				// if that scene is already open. The mode is set before loading so the scene
				// starts in it. For example, tapping Invite Code on the serial-code screen
				// switches Mode to INVITE and reloads.
				if (CodeInputHUD.Mode != CodeType.INVITE || !SceneSelector.IsCodeInput())
				{
					CodeInputHUD.Mode = CodeType.INVITE;
					SceneSelector.LoadCodeInput();
				}
				break;
			case "SerialCodeInput":
				if (CodeInputHUD.Mode != CodeType.SERIAL || !SceneSelector.IsCodeInput())
				{
					CodeInputHUD.Mode = CodeType.SERIAL;
					SceneSelector.LoadCodeInput();
				}			
				break;
			case "WatchWordCodeInput":
				if (CodeInputHUD.Mode != CodeType.PASS || !SceneSelector.IsCodeInput())
				{
					CodeInputHUD.Mode = CodeType.PASS;
					SceneSelector.LoadCodeInput();
				}

				break;
			case "Config":
				if (!SceneSelector.IsConfig())
				{
					SceneSelector.LoadConfig();
				}
				break;
			case "Ranking":
				if (!SceneSelector.IsRanking())
				{    
					SceneSelector.LoadRanking();
				}
				break;
			case "AvatarCustomize":
				if (!SceneSelector.IsAvatarCustomize())
				{
					SceneSelector.LoadAvatarCustomize();
				}
				break;
			case "TradeShop":
				if (!SceneSelector.IsTradeShop())
				{
					SceneSelector.LoadTradeShop();
				}
				break;
            // The trial is opened only when hole HoleUnlockCode is unlocked and cleared, not
            // loaded directly.
            case "Trial":
				if (!SceneSelector.IsTrial())
				{
						CheckCNT_TrialOpen ();		
						OpenCNT_Trial();		
				}
			    break;
			case "ReplayBattleSeason2" :
				if ( !SceneSelector.IsReplayBattleSeason2() )
				{
					SceneSelector.LoadReplayBattleSeason2();
				}
				break;
			// Activation loads with no current-scene check.
			case "Activation":
				SceneSelector.LoadActivation();
				break;
			// Unknown scene names are only logged.
			default :
				Debug.Log("Undefined Scene: " + nextScene);
				break;
		}
	}

	void LoadDialog(string dialog)
	{
		switch(dialog)
		{
			case "Profile":
				ProfileHUDManager.ShowPanel();
				// Profile also swaps the header's return-button sprite when a header is attached.
				if(headerUI != null)
				{
					headerUI.ChangeReturnButtonSprite();
				}
				break;
			case "Contact":
				ContactHUDManager.ShowPanel();
				break;
			case "CpInfo":
				CpInfoHUDManager.ShowPanel();
				break;
			case "WelsazaLogin":
				NoticeWebPanel.OpenWelsazaRegisterDialog();
				break;
			case "CpCharge":
				// Creates a fresh GameObject carrying TapToCpShop and calls its click handler
				// directly.
				new GameObject().AddComponent<TapToCpShop> ().OnClick ();
				break;
			default :
				Debug.Log("Undefined Dialog: " + dialog);
				break;
		}
	}

	void LoadWebpage(string param)
	{
		// The web panel is instantiated under the UI camera of this object's UIAnchor, so that
		// component and its uiCamera must be present. A param such as "NEWS" is turned into a URL
		// by UrlManager.
		var anchor = GetComponent<UIAnchor>();
		var parent = anchor.uiCamera;
		var parentTrans = parent.transform;
		GameObject webPanelObj = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(parentTrans, noticeWebPanelPrefab);
		var webPanel = webPanelObj.GetComponent<NoticeWebPanel>();
		webPanel.SetupWebView(parent, false);
		webPanel.LoadURL(UrlManager.GetWebViewUrl(param));
	}

	public void OnClickShotcutButton(GameObject sender)
	{
		// With a header attached, the sub-menu hides itself and restores the header icon and
		// return sprite before the action runs.
		if(headerUI != null)
		{
			gameObject.SetActive(false);
			headerUI.SetSubMenuIcon();
			headerUI.ChangeReturnButtonSprite();
		}

		// Every click is tracked, including names with no entry in the table.
		GoogleAnalytics.Instance.TrackEvent("Menu", "SubMenuButton", sender.name, 0);
		string action;
		// Names missing from senderToProcDict fall through with no action. "browser" entries open
		// the URL outside the app, while "webpage" entries use the in-app panel.
		if (senderToProcDict.TryGetValue(sender.name, out action))
		{
			string proc, param;
			SplitToProcAndValue(action, out proc, out param);
			switch (proc)
			{
				case "scene" : LoadNextScene(param); break;
				case "dialog" : LoadDialog(param); break;
				case "webpage" : LoadWebpage(param); break;
				case "browser" : Application.OpenURL(UrlManager.GetWebViewUrl(param)); break;
				default: Debug.LogWarning("OnClickShotcutButton: " + sender + " proc:" + proc + " value:" + param); break;               
			}
			return;
		}
	}
}
