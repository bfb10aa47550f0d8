/*
 * Keeps a single WebAPIManager alive across scenes. GetInstance looks it up in a shared registry
 * under "webAPIManager"; if none is found, it instantiates the prefab, registers it and keeps it
 * through scene loads. Awake builds the WebAPI client with this component's StartCoroutine, so
 * requests run as coroutines on this object. The manager also holds the user, character and
 * equipment state, and saves any registered equipment after each scene load.
 */
using System;
using System.Collections;
using UnityEngine;
using Solleren.Eagle;
using Solleren.Eagle.Network;

public class WebAPIManager : MonoBehaviour {
    private CharacterEquipmentInfo characterEquipmentInfo;

    public WebAPI WebAPI { get; set; }
    public UserInfo UserInfo { get; set; }
    public Solleren.Eagle.Network.CharacterInfo CharacterInfo { get; set; }
    public int replayBattleDataCount { get; set; }

    public CharacterEquipmentInfo CharacterEquipmentInfo {
        get{ return characterEquipmentInfo; }
        // Every non-null assignment recalculates attributes through the info's own calculator.
        // Assigning null only clears the field.
        set {
            characterEquipmentInfo = value;
            if (characterEquipmentInfo != null) {
                characterEquipmentInfo.calculator.UpdateAttributes (characterEquipmentInfo);
            }
        }
    }

    private void Awake()
    {
        // UserInfo and CharacterInfo are reset only when the client is created here.
        if (this.WebAPI == null)
        {
            this.WebAPI = new WebAPI(new Func<IEnumerator, Coroutine>(base.StartCoroutine), null);
            UserInfo = null;
            CharacterInfo = null;
        }
    }

    public static WebAPIManager GetInstance()
    {
        WebAPIManager instance = Eagle.SharedObjectManager.Get("webAPIManager") as WebAPIManager;

        if (instance == null)
        {
            instance = ((GameObject) Instantiate (Resources.Load ("Network/WebAPIManager"))).GetComponent<WebAPIManager> ();

            Eagle.SharedObjectManager.Register("webAPIManager", instance);
            DontDestroyOnLoad (instance);
        }
        return instance;
    }

    public bool IsLoggedIn()
    {
        // A selected character id of 0 counts as not logged in.
        return UserInfo != null && UserInfo.SelectedCharacterId != 0;
    }

    private void OnActivateLocalAccess(bool isChecked)
    {
        if (isChecked)
        {
            // Checked points the client at the local base URL. Unchecked passes null instead.
            this.WebAPI.SetupInterFace(UrlManager.GetUrl("LOCAL_BASE"));
        } else
        {
            this.WebAPI.SetupInterFace(null);
        }
    }

    public void OnAPIEndpointChanged( string apiEndpointURL )
    {
        this.WebAPI.SetupInterFace( apiEndpointURL );
    }

    // ロッカーが OnDestroy で登録した装備を、次のシーンが読み込まれたらサーバーへ保存する
    private void OnLevelWasLoaded(int level)
    {
        var registered = CharacterEquipmentInfo.GetRegisteredEquipmentInfo();
        if (registered != null)
        {
            CharacterEquipmentInfo.UnregisterEquipmentInfo();
            registered.WriteCharacterEquipmentInfo(null);
        }
    }
}
