/*
 * Drives the composition screen, which switches between a top view and two sub-views, normal and
 * enchant composition, each built from a prefab under the 2D UI camera. currentState records which
 * view is showing and routes item-card clicks and the return button to it. SetCharacterItemInfo
 * must run before either sub-view opens, since both Show methods return early while itemList is
 * null. The normal view is built hidden in Start; the enchant view is built only on first entry.
 * The "DisableEnchant" feature flag greys the enchant button, hides its balloon, shows the
 * preparation label and blocks ShowEnchant.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Solleren.Eagle.Network;
using Eagle;
using Eagle.UI;
using HutongGames.PlayMaker;

public class Composition2HUD : UIBehaviour
{
    #region Fields

    /// <summary>
    /// None is the top view; Normal and Enchant are the two sub-views.
    /// </summary>
    public enum eENCHANTSTATE : byte
    {
        None,
        Normal,
        Enchant,
    }

    /// <summary>
    /// A balloon shows while its stored use count is below its threshold: the enchant one until the
    /// first use, the normal one for counts 0 to 2.
    /// </summary>
    private const int enchantBalloonAlertThreshold = 1;
    private const int normalBalloonAlertThreshold = 3;

    /// <summary>
    /// Handed to the normal view in Setup; the enchant view has its own model, and both receive the
    /// same filtered item list.
    /// </summary>
    private CompositionModel compositionModel = new CompositionModel();

    // エンチャント合成用データ
    private EnchantCompositonModel enchantCompositionModel = new EnchantCompositonModel();

    // 現在のVIEWの状態
    eENCHANTSTATE currentState;

    CompositionNormal compositionNormal;
    CompositionEnchant compositionEnchant;

    [SerializeField]
    GameObject compositionNormalPrefab;
    [SerializeField]
    GameObject compositionEnchantPrefab;

    [SerializeField]
    GameObject compositionTopRoot;

    [SerializeField]
    Composition2CharacterPanel characterPanel;
    [SerializeField]
    Composition2CharacterInfoPanel infoPanel;

    [SerializeField]
    GameObject enchantBalloon;
    [SerializeField]
    GameObject normalBalloon;

    [SerializeField]
    GameObject preparationLabel;

    /// <summary>
    /// Loaded in Start and toggled together with chat by the enchant view's shared-UI events.
    /// </summary>
    GameObject header;
    HeaderUI headerUI;

    GameObject chat;

    GameObject screenTouchObject;
    GameObject screenTouchMessage;

    /// <summary>
    /// False until the first ShowTop, which uses it to animate the character only once.
    /// </summary>
    bool isVisited;

    #endregion

    #region Serialize Fields

    [SerializeField]
    GameObject ui2dCamera;

    [SerializeField]
    GameObject normalButton;

    [SerializeField]
    GameObject enchantButton;

    #endregion

    #region Properties

    public int MaterialCount { get { return compositionModel.GetMaterialItemCount(); } }

    #endregion

    #region Public Methods

    private void Awake()
    {
        // Awake runs before Start, so the tutorial cover is attached before any of the setup in
        // Start.
        TutorialManager.Instance.SetUpTutorial(null);
        // JJ_110_チュートリアル中にメニュー以外が触れないように
        // ここで必ず蓋を作る
        TutorialManager.Instance.AttachCover(ui2dCamera.transform);
    }

    private void Start()
    {
        UICamera uiCamera = this.transform.GetComponentInChildren<UICamera>();
        // The header must load before SetFsmVariables, which reads headerUI.menuButton.
        header = LoadChildUI(uiCamera.transform, "UIs/HeaderUI/Header UI");
        headerUI = header.GetComponent<HeaderUI>();

        chat = LoadChildUI(uiCamera.transform, GuildChatUI.chatUIPath);

        characterPanel.HideNow();

        // チュートリアル初期化
        if (TutorialManager.Instance.Fsm != null)
        {
            SetFsmVariables();
        }

        TutorialManager.Instance.SendEvent("COMPOSITION TOP", false);

        // ShowTop runs before the normal view exists, so its null checks skip that view here.
        ShowTop();
        Debug.Log("here1");

        CreateHiddenNormalUI();

        // Default DisableEnchant Settings
        if(EnabledFeatures.Instance.IsFeatureEnabled("DisableEnchant")){
            // Only the enchant button is disabled here; ShowEnchant, UpdateBallonsVisibility and
            // UpdatePreparationLabel check the same flag themselves.
            DisableButton(enchantButton);
        }
    }

    /// <summary>
    /// 通常合成画面を非表示で生成する
    /// </summary>
    private void CreateHiddenNormalUI()
    {
        GameObject go = NGUITools.AddChild(ui2dCamera, compositionNormalPrefab);
        compositionNormal = go.GetComponent<CompositionNormal>();
        // Subscribes the view's events, hands it the model, header and chat, and schedules page
        // pre-creation before hiding it.
        SetupCompositionNormal();
        compositionNormal.Hide();
    }

    /// <summary>
    /// エンチャント合成画面を表示で生成する
    /// </summary>
    private void CreateVisibleEnchantUI()
    {
        GameObject go = NGUITools.AddChild(ui2dCamera, compositionEnchantPrefab);
        compositionEnchant = go.GetComponent<CompositionEnchant>();
        SetupCompositionEnchant();
        compositionEnchant.Show();
    }

    private void SetupCompositionNormal()
    {
        compositionNormal.onShowInfoMessage += OnShowInfoMessage;
        compositionNormal.onHideInfoMessage += OnHideInfoMessage;
        compositionNormal.onShowCharacter += OnShowCharacter;
        compositionNormal.onHideCharacter += OnHideCharacter;
        // Closing a dialog in the normal view switches to the enchant view, subject to
        // ShowEnchant's own checks.
        compositionNormal.onCloseDialog += ShowEnchant;
        compositionNormal.Setup(compositionModel, header, chat);
        StartCoroutine("PreCreatePages");
    }

    private IEnumerator PreCreatePages()
    {
        // Delays page creation until the end of the frame in which Setup ran.
        yield return new WaitForEndOfFrame();
        compositionNormal.PreCreatePages();
    }

    private void SetupCompositionEnchant()
    {
        compositionEnchant.onShowInfoMessage += OnShowInfoMessage;
        compositionEnchant.onHideInfoMessage += OnHideInfoMessage;
        compositionEnchant.onShowCharacter += OnShowCharacter;
        compositionEnchant.onHideCharacter += OnHideCharacter;
        // Only the enchant view can hide the header and chat and report finished cost payments.
        compositionEnchant.onShowSharedUI += OnShowSharedUI;
        compositionEnchant.onHideSharedUI += OnHideSharedUI;
        compositionEnchant.onFinishConsumeCost += OnFinishConsumeCost;
        compositionEnchant.SetUp(enchantCompositionModel);
    }

    /// <summary>
    /// [エンチャント合成] ボタン押下時
    /// </summary>
    public void OnEnchantButton()
    {
        // 所持アイテムにエンチャント可能レアリティが一つもない場合
        if (!itemList.Any(item => item.IsEnchantableRarity()))
        {
            // Checks run in order and stop at the first hit. No item of enchantable rarity opens
            // alert 650, whose yes handler loads the gacha scene. No item that is also max level
            // with an enchantable attach point opens 651. After the GuideToTheHole3 step, the
            // first press opens 652 and enters the enchant view when it closes. itemList must
            // already be set.
            ShowAlertWindow(650, null, delegate {
                SceneSelector.LoadGacha(0);
            });
            return;
        }

        // 所持アイテム中にエンチャント可能なものが一つもない場合
        if (!itemList.Any(item => item.IsMaxLevel() && item.IsEnchantableRarity() && item.IsEnchantableAttachPoint()))
        {
            ShowAlertWindow(651, null, null);
            return;
        }

        // ガイドの流れの場合、最初はアラートを入れる
        if (TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3) &&
            !PlayerPrefsManager.GetBool(PlayerPrefsManager.UserKey.EnchantCompositionExplainFlag))
        {
            // The flag is saved before the alert opens, so 652 appears only once per saved
            // preferences.
            PlayerPrefsManager.SetBool(PlayerPrefsManager.UserKey.EnchantCompositionExplainFlag, true);
            ShowAlertWindow(652, delegate {
                this.ShowEnchant();
            }, null);
            return;
        }

        ShowEnchant();

    }

    private void ShowAlertWindow(int id, System.Action onClose = null, System.Action onYes = null)
    {
        // The character panel is hidden while the window is open and reactivated by a close
        // handler subscribed after the caller's own onClose.
        var alertWindow = CommonNPCWindow.Open(id);
        if(onClose != null) alertWindow.OnClose += onClose;
        if(onYes != null) alertWindow.OnYes += onYes;
        alertWindow.OnClose += delegate
        {
            characterPanel.gameObject.SetActive(true);
        };
        characterPanel.gameObject.SetActive(false);
    }



    /// <summary>
    /// 通常VIEWへの遷移
    /// </summary>
    public void ShowNormal()
    {
        // Nothing happens until items are set and Start has created the normal view.
        if ((itemList == null) || (compositionNormal == null))
        {
            return;
        }

        currentState = eENCHANTSTATE.Normal;
        compositionTopRoot.SetActive(false);
        // The enchant view may not exist yet.
        if(compositionEnchant!=null) compositionEnchant.Hide();
        compositionNormal.Show();

        this.characterPanel.SetMessage(TextManager.GetString("COMPOSITION_CHARACTER_MESSAGE_NORMAL"));
    }

    /// <summary>
    /// エンチャントVIEWへの遷移
    /// </summary>
    public void ShowEnchant()
    {
        // This check also covers entries from the normal view's onCloseDialog and from alert 652.
        if ((itemList == null) || EnabledFeatures.Instance.IsFeatureEnabled("DisableEnchant")) {
            return;
        }

        currentState = eENCHANTSTATE.Enchant;
        compositionTopRoot.SetActive(false);
        if(compositionNormal!=null) compositionNormal.Hide();

        if (compositionEnchant == null)
        {
            // First entry builds the enchant view, which also shows it.
            CreateVisibleEnchantUI();
        }
        else
        {
            compositionEnchant.Show();
        }

        this.characterPanel.SetMessage(TextManager.GetString("ENCHANT_CHARACTER_MESSAGE"));
    }

    /// <summary>
    /// 合成トップへの遷移
    /// </summary>
    public void ShowTop()
    {
        currentState = eENCHANTSTATE.None;
        compositionTopRoot.SetActive(true);
        if(compositionNormal!=null) compositionNormal.Hide();
        if(compositionEnchant!=null) compositionEnchant.Hide();
        // Returning to the top also hides any open info message.
        infoPanel.Hide();

        // 吹き出しはVIEW トランジションに必要
        this.characterPanel.SetMessage(TextManager.GetString("COMPOSITION_CHARACTER_MESSAGE_TOP"));

        // 初回訪問時のみアニメーション表示
        if (this.isVisited == false)
        {
            // Only the first visit animates the character in; later visits show it at once.
            this.isVisited = true;
            this.characterPanel.Show();
        }
        else
        {
            this.characterPanel.ShowNow();
        }

        UpdateBallonsVisibility();
        UpdatePreparationLabel();
    }

    /// <summary>
    /// For example, a NormalCompositionCount of 2 shows the normal balloon and 3 hides it, while an
    /// EnchantCompositionCount of 0 shows the enchant balloon. The feature flag check runs last and
    /// overrides the enchant result.
    /// </summary>
    private void UpdateBallonsVisibility()
    {
        // 未使用ならバルーンを表示する
        if (PlayerPrefsManager.GetInt(PlayerPrefsManager.UserKey.NormalCompositionCount) < normalBalloonAlertThreshold)
        {
            ShowNormalBallon();
        }
        else
        {
            HideNormalBallon();
        }

        // 未使用ならバルーンを表示する
        if (PlayerPrefsManager.GetInt(PlayerPrefsManager.UserKey.EnchantCompositionCount) < enchantBalloonAlertThreshold)
        {
            ShowEnchantBallon();
        }
        else
        {
            HideEnchantBallon();
        }

        if (EnabledFeatures.Instance.IsFeatureEnabled("DisableEnchant")) {
            HideEnchantBallon();
        }
    }

    private void ShowNormalBallon()
    {
        normalBalloon.SetActive(true);
    }

    private void ShowEnchantBallon()
    {
        enchantBalloon.SetActive(true);
    }

    private void HideNormalBallon()
    {
        normalBalloon.SetActive(false);
    }

    private void HideEnchantBallon()
    {
        enchantBalloon.SetActive(false);
    }

    private void UpdatePreparationLabel() {
        // The preparation label is shown exactly when enchant is disabled.
        if(EnabledFeatures.Instance.IsFeatureEnabled("DisableEnchant")) {
            ShowPreparationLabel();
        } else {
            HidePrerationLabel();
        }
    }

    private void ShowPreparationLabel()
    {
        preparationLabel.SetActive(true);
    }

    private void HidePrerationLabel()
    {
        preparationLabel.SetActive(false);
    }

    /// <summary>
    /// 戻るボタン押下時
    /// </summary>
    public void OnPressReturnButton()
    {
        if (currentState == eENCHANTSTATE.Normal)
        {
            // Each sub-view receives ShowTop as a callback for its own return handling.
            compositionNormal.OnPressReturnButton(ShowTop);
        }
        else if (currentState == eENCHANTSTATE.Enchant)
        {
            compositionEnchant.OnPressReturnButton(ShowTop);
        }
        else
        {
            // At the top view, return leaves the screen.
            SceneSelector.LoadMainMenu();
        }
    }

    /// <summary>
    /// 共有UI群を表示状態にする(ヘッダー、ギルド、...etc)
    /// </summary>
    void OnShowSharedUI()
    {
        header.SetActive(true);
        chat.SetActive(true);
    }

    /// <summary>
    /// 共有UI群を非表示状態にする(ヘッダー、ギルド、...etc)
    /// </summary>
    void OnHideSharedUI()
    {
        header.SetActive(false);
        chat.SetActive(false);
    }

    /// <summary>
    /// 合成コスト消費完了時の共通処理。
    /// 予定されたパラメーター変化(コイン量)を画面に表示する為に呼ばれるもの。
    /// </summary>
    private void OnFinishConsumeCost()
    {
        // Refreshes the header so the changed coin amount appears once the cost is paid.
        headerUI.Refresh();
    }

    void OnShowInfoMessage(string message)
    {
        infoPanel.SetMessage(message);
        infoPanel.Show();
    }

    void OnHideInfoMessage()
    {
        infoPanel.Hide();
    }

    void OnShowCharacter(bool animation)
    {
        // true plays the panel's show transition; false shows it instantly.
        if (animation)
        {
            this.characterPanel.Show();
        }
        else
        {
            this.characterPanel.ShowNow();
        }
    }

    void OnHideCharacter(bool animation)
    {
        if (animation)
        {
            this.characterPanel.Hide();
        }
        else
        {
            this.characterPanel.HideNow();
        }
    }

    void SetFsmVariables()
    {
        // Called only when the tutorial FSM exists; the names must match its variables exactly,
        // including "comopsition2HUD".
        FsmVariables fsmVar = TutorialManager.Instance.Fsm.FsmVariables;
        BindFsmVariable(fsmVar, "ui2dCamera", ui2dCamera);
        BindFsmVariable(fsmVar, "normalButton", normalButton);
        BindFsmVariable(fsmVar, "headerMenuHomeButton", headerUI.menuButton);
        fsmVar.GetFsmObject("comopsition2HUD").Value = this;
    }

    static void BindFsmVariable(FsmVariables fsmVar, string variableName, GameObject go)
    {
        fsmVar.GetFsmGameObject(variableName).Value = go;
    }

    List<CharacterItemInfo> itemList;
    public void SetCharacterItemInfo(List<CharacterItemInfo> items)
    {
        // Keeps only equipment; the same filtered list goes to both models and backs the itemList
        // checks.
        itemList = items.FindAll(item => item.IsEquipment());
        compositionModel.SetCharacterItems(itemList);
        enchantCompositionModel.SetCharacterItems(itemList);
    }

    #endregion

    /// <summary>
    /// アイテムカード選択時、現在表示中のVIEWに該当メソッドを呼ばせる
    /// </summary>
    /// <param name="characterItem">アイテムカードが持っているアイテム情報</param>
    public void OnClickSelectableItemCard(CharacterItemInfo characterItem)
    {
        // At the top view the click is ignored.
        if (currentState == eENCHANTSTATE.Normal)
        {
            compositionNormal.OnClickSelectableItemCard(characterItem);
        }
        else if (currentState == eENCHANTSTATE.Enchant)
        {
            compositionEnchant.OnClickSelectableItemCard(characterItem);
        }
    }

    /// <summary>
    /// パラメータアイコン名から日本語の名称に変換する
    /// </summary>
    /// <param name="paramIconName">パラメータアイコン名</param>
    public static string GetParamJapaneseName(string paramIconName)
    {
        string retString = string.Empty;

        // Keys must match exactly, such as "Icon controle". Every listed key yields its localized
        // text, and any other name yields an empty string.
        switch (paramIconName)
        {
        case "Icon skill":
            retString = TextManager.GetString("SKILL_POWER");
            break;
        case "Icon power":
            retString = TextManager.GetString("POWER");
            return retString;
        case "Icon controle":
            retString = TextManager.GetString("CONTROL");
            return retString;
        case "Icon spin":
            retString = TextManager.GetString("SPIN");
            return retString;
        case "Icon stability":
            retString = TextManager.GetString("STABILITY");
            return retString;
        }
        return retString;
    }


    /// <summary>
    /// 合成画面のデータチェック
    /// </summary>
    public void DbgCheckItemList()
    {
        string dbgstr = string.Empty;
        // Builds one "Id/MasterItemCode" line per item in the normal model.
        compositionModel.ItemList.ForEach(delegate(CompositionItem i) { dbgstr = dbgstr + i.characterItem.Id.ToString() + "/" + i.characterItem.MasterItemCode.ToString() + "\n"; });
        Debug.Log("ItemList:\n" + dbgstr);
    }


    #region private method

    /// <summary>
    /// ボタンの無効化を行う。スプライトはenchantButton配下のみを参照する。
    /// </summary>
    /// <param name="button"></param>
    private void DisableButton(GameObject button) {
        button.GetComponent<BoxCollider>().enabled = false;
        UISprite[] sprites = enchantButton.GetComponentsInChildren<UISprite>();
        foreach(UISprite sprite in sprites) {
            // The "Preparation" sprite keeps its own color.
            if(sprite.spriteName.Equals("Preparation")) {
                continue;
            }
            // Color.gray has full alpha, so each sprite's previous alpha is restored after
            // tinting; a sprite at 0.5 alpha stays at 0.5.
            float alphaBef = sprite.color.a;
            sprite.color = Color.gray;
            sprite.alpha = alphaBef;
        }
    }
    #endregion
}
