/*
 * Runs the enchant screen by switching between eENCHANTSTATE values in SetState, each of which
 * shows or hides the selection list, confirmation view, parameter panel and touch panels. SetUp
 * supplies the model and must precede Show, which restores the saved base item id, rebuilds the
 * item lists, subscribes to model events and enters PreSelect; Hide unsubscribes and clears the
 * selection. UI handlers move between PreSelect and the selecting states, and the confirmation
 * dialog starts the composition in ResultWaiting. Completion spawns the enchant effect in
 * EffectPlaying, its finish leads to FinishAndReturn, and a tap returns to PreSelect.
 */
using Solleren.Eagle.Network;
using Eagle.UI;
using System;
using UnityEngine;

/// <summary>
/// エンチャント画面のロジック
/// </summary>
public class CompositionEnchant : UIBehaviour {
    
    // ビュー
    [SerializeField] private EnchantSelectItemRoot selectItemRoot;
    [SerializeField] private EnchantCombinedConfirmationRoot confirmationRoot;
    [SerializeField] private EnchantParameterPanel parameterPanel;

    // その他のオブジェクト
    [SerializeField] private GameObject removeButtonPanel;
    /// <summary>
    /// Prefab that EffectPlay instantiates for each completed enchant.
    /// </summary>
    [SerializeField] private GameObject enchantAnimationUI;
    /// <summary>
    /// Shown only in FinishAndReturn, and hidden again on entering PreSelect.
    /// </summary>
    [SerializeField] private GameObject touchAndReturnPanel;
    /// <summary>
    /// Shown from EffectPlaying until FinishAndReturn, the period during which a tap may skip the
    /// effect.
    /// </summary>
    [SerializeField] private GameObject touchAndSkipPanel;

    // State Machineみたいなものを作って状態遷移をしていないのは、Editor上の定義を優先しているから。
    public enum eENCHANTSTATE {
        PreSelect,          // 最初の選択状態
        BaseSelecting,      // ベースを選択している
        MaterialSelecting,  // 素材を選択している
        ResultWaiting,      // 結果待ち
        EffectPlaying,      // エフェクト再生中
        /// <summary>
        /// SetState has no case for ResultPlaying, so entering it only records the state.
        /// </summary>
        ResultPlaying,      // リザルト演出中
        FinishAndReturn     // 終了して戻る
    };

    /// <summary>
    /// These callbacks are invoked directly, without null checks, from SetState and
    /// SetCharacterPanelVisible, so every one of them must be assigned before the first SetState.
    /// </summary>
    public System.Action<bool> onShowCharacter;
    public System.Action<bool> onHideCharacter;
    public System.Action<string> onShowInfoMessage;
    public System.Action onHideInfoMessage;
    public System.Action onShowSharedUI;
    public System.Action onHideSharedUI;
    public System.Action onFinishConsumeCost;

    /// <summary>
    /// 最初のプレハブから生成されていない状態でアニメーション演出に入りたくないので、時間で調整
    /// </summary>
    public static readonly float AnimationSkipFrameTime = 9.7f;

    // 現在の状態
    private eENCHANTSTATE			currentState;
    // モデル
    private EnchantCompositonModel		model;
    // エンチャントアニメーション
    private EnchantAnimation		        enchantAnimation;
    // ベースと素材のどちらか選択しているかのフラグ
    private bool					        updateOnly;
    /// <summary>
    /// Animation found in the spawned effect; it is null until the first EffectPlay, which
    /// OnTouchAndSkip checks for.
    /// </summary>
    private Animation                       animation;
    /// <summary>
    /// Set once the skip point is passed, either by the clip event or by a tap, so that later taps
    /// are ignored; cleared when a new effect starts.
    /// </summary>
    private bool                            isSkippedAnimation;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="model"></param>
    public void SetUp(EnchantCompositonModel model) {
        // Only stores the model; Show and every handler dereference it, so SetUp must come first.
        this.model = model;
    }

    /// <summary>
    /// 表示して処理を開始する
    /// </summary>
    public void Show() {
        // A stored id of 0 means no base item was saved. This runs before RegisterCallback, so any
        // onSetBaseItem the model raises here reaches none of this class's handlers; the explicit
        // PreSelect below refreshes the view instead.
        int itemId = ReadPrefsBaseId();
        if (itemId != 0) {
            model.SetBaseItem(itemId, false);
        }

        // アイテムリストを再作成する
        model.CreateInternalItemLists();

        // modelからのコールバックを受け付けるようにする
        RegisterCallback();

        // 最初の状態に
        SetState(eENCHANTSTATE.PreSelect);

        // 自分自身の表示がOFFであれば、ONにする
        if ( ! gameObject.activeInHierarchy) {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 非表示にして終了処理を行う
    /// </summary>
    public void Hide() {
        // modelからのコールバックを受け付けないようにする
        OnDestroy();

        // 素材アイテムを含め、全てのアイテム枠のアイテムを削除
        RemoveAllItems();

        // 自分自身の表示がOFFにする
        gameObject.SetActive(false);
    }

    /// <summary>
    /// modelからのコールバックを受け付けるようにする
    /// </summary>
    private void RegisterCallback() {
        // Each Show adds these handlers again, so calling Show twice without a Hide in between
        // makes every event run its handler twice.
        model.onSetBaseItem += OnSetBaseItem;
        model.onSetMaterialItem += OnSetMaterialItem;
        model.onUpdateCompositionItems += OnUpdateCompositionItems;

        // エンチャント完了
        model.onCompleteComposition += OnCompleteComposition;

        // エンチャント失敗(サーバから通常の処理として、失敗応答が返った場合)
        model.onFailedComposition += OnFailedComposition;
    }

    /// <summary>
    /// クラスの破棄時に呼ばれる
    /// </summary>
    void OnDestroy() {
        // Unity also calls this when the object is destroyed. Removing a handler that is not
        // subscribed does nothing, so it may also run after Hide.
        model.onSetBaseItem -= OnSetBaseItem;
        model.onSetMaterialItem -= OnSetMaterialItem;
        model.onUpdateCompositionItems -= OnUpdateCompositionItems;

        model.onCompleteComposition -= OnCompleteComposition;

        model.onFailedComposition -= OnFailedComposition;
    }

    /// <summary>
    /// 新しい状態への遷移を行う。
    /// </summary>
    public void SetState(eENCHANTSTATE state) {
        // The state is stored before the switch, so handlers reached during the switch, and later
        // OnUpdateCompositionItems calls, see the new state.
        currentState = state;

        switch (state) {
            case eENCHANTSTATE.PreSelect:
                // Entering PreSelect removes any enchant effect left over from a finished enchant.
                DestoroyEffect();

                // 左右ボタンは非表示
                touchAndReturnPanel.SetActive(false);
                touchAndSkipPanel.SetActive(false);

                // Restores the shared UI hidden in EffectPlaying.
                onShowSharedUI();
                selectItemRoot.Hide();
                confirmationRoot.Show();
                confirmationRoot.SetBaseItem(model.GetBaseItem());
                confirmationRoot.SetMaterialItem(model.GetMaterialItem());
                confirmationRoot.SetCombinedButtonVisible(model.IsCombainAvailable);
                // With a selection, an info message shows and the character panel gives way to the
                // remove button and parameter panel; without one, the message is hidden and only
                // the character panel shows.
                if (model.IsItemSelected)
                    onShowInfoMessage(TextManager.GetString("ENCHANT_INFO_AFTER_BASE_SELECTED"));
                else
                    onHideInfoMessage();
                SetCharacterPanelVisible(!model.IsItemSelected);
                SetRemoveButtonPanelVisible(model.IsItemSelected);
                // The panel is filled before it is made visible.
                UpdateParameterPanel();
                SetParameterPanelVisible(model.IsItemSelected);

                break;
            case eENCHANTSTATE.BaseSelecting:
                selectItemRoot.Show();
                selectItemRoot.SetState(EnchantSelectItemRoot.eSELECTITEMSTATE.Base);
                selectItemRoot.SetItemData(model.GetBaseItemList(), model.GetBaseItem(), model.GetMaterialItem());
                confirmationRoot.Hide();
                SetCharacterPanelVisible(false);
                onShowInfoMessage(TextManager.GetString("ENCHANT_INFO_SELECT_BASE"));
                UpdateParameterPanel();
                SetParameterPanelVisible(true);
                break;
            case eENCHANTSTATE.MaterialSelecting:
                selectItemRoot.Show();
                selectItemRoot.SetState(EnchantSelectItemRoot.eSELECTITEMSTATE.Material);
                // updateOnly is set by OnSetMaterialItem. When it is true, only the chosen
                // material is refreshed in the current list; otherwise the whole material list is
                // rebuilt. Resetting it makes the next entry rebuild again.
                if (updateOnly) {
                    selectItemRoot.UpdateItemData(model.GetMaterialItem());
                } else {
                    selectItemRoot.SetItemData(model.GetMaterialItemList(), model.GetBaseItem(), model.GetMaterialItem());
                }
                updateOnly = false;
                confirmationRoot.Hide();
                SetCharacterPanelVisible(false);
                onShowInfoMessage(TextManager.GetString("ENCHANT_INFO_SELECT_MATERIAL"));
                UpdateParameterPanel();
                SetParameterPanelVisible(true);
                break;
            case eENCHANTSTATE.EffectPlaying:
                // Entered from OnCompleteComposition before the effect spawns; only the skip panel
                // stays on and every selection view is hidden.
                touchAndSkipPanel.SetActive(true);
                this.onFinishConsumeCost();
                onHideInfoMessage();
                onHideSharedUI();
                SetCharacterPanelVisible(false);
                selectItemRoot.Hide();
                confirmationRoot.Hide();
                SetRemoveButtonPanelVisible(false);
                SetParameterPanelVisible(false);
                break;
            case eENCHANTSTATE.ResultWaiting:
                // Nothing on screen changes while the result is awaited.
                break;
            case eENCHANTSTATE.FinishAndReturn:
                touchAndSkipPanel.SetActive(false);
                // Swaps the skip panel for the return panel once the effect has finished.
                touchAndReturnPanel.SetActive(true);
                break;
        }
    }

    

    #region パラメータパネル更新

    /// <summary>
    /// エンチャントのパラメータパネルを更新
    /// </summary>
    private void UpdateParameterPanel() {
        // 選択されているカードがエンチャント付きであればエンチャントパラメータを表示
        CompositionItem item = model.GetBaseItem();
        // A null base item falls through to the description branch.
        if (item != null && item.characterItem.Enchanted()) {
            parameterPanel.SetExistParamPanelValues(item.characterItem);
            parameterPanel.SetState(EnchantParameterPanel.ePARAMETERSTATE.ParamExist);
        }
        // 付いてないようならエンチャント解説を表示（つまりdesctiption以外はセットしない）
        else {
            parameterPanel.SetState(EnchantParameterPanel.ePARAMETERSTATE.ParamDescription);
        }

        // 選択完了していればエンチャントで付与されるパラメータを表示
        if (model.Enchantable()) {
            // The ranges are recalculated right before they are read, so they match the current
            // base and material.
            model.CalcEnchantParameterRange();
            parameterPanel.SetSkillPowerRange(model.SkillPowerParamRange.min, model.SkillPowerParamRange.max);
            parameterPanel.SetPowerRange(model.PowerParamRange.min, model.PowerParamRange.max);
            parameterPanel.SetControlRange(model.ControlParamRange.min, model.ControlParamRange.max);
            parameterPanel.SetSpinRange(model.SpinParamRange.min, model.SpinParamRange.max);
            parameterPanel.SetStabilityRange(model.StabilityParamRange.min, model.StabilityParamRange.max);
            parameterPanel.SetGold(model.GetExecutionCost());

        }
        // エンチャント不能なら情報を全て破棄（ゴールドとパラメータラベル）
        else {
            // Clears the gold and range labels when no enchant can run.
            parameterPanel.ClearParamAndGoldLabels();
        }

    }

    #endregion

    #region モデルからコールバックされるメソッド
    /// <summary>
    /// モデルからの、ベースアイテムセットコールバック
    /// </summary>
    /// <param name="compositionItem">ベースアイテム</param>
    void OnSetBaseItem(CompositionItem compositionItem)
    {
        // 元の画面に戻る
        SetState(eENCHANTSTATE.PreSelect);

        // Persisting the id lets the next Show restore this base item.
        WritePrefsBaseId(model.BaseItemId);
    }

    /// <summary>
    /// モデルからの、マテリアルセットコールバック
    /// </summary>
    /// <param name="compositionItem">素材アイテム</param>
    void OnSetMaterialItem(CompositionItem compositionItem)
    {
        // Read and reset by the next entry into MaterialSelecting.
        updateOnly = true;
    }

    /// <summary>
    /// モデルからの、composition items（ベースアイテム、マテリアルアイテム）アップデートコールバック
    /// </summary>
    void OnUpdateCompositionItems()
    {
        // Re-entering the current state redraws its views with the model's new items.
        SetState(currentState);
    }
    #endregion

    #region UIからのコールバック
    /// <summary>
    /// OKボタンクリック
    /// </summary>
    public void OnOkButtonClick()
    {
        // OK acts only in the two selecting states; anywhere else the click is ignored.
        if (currentState == eENCHANTSTATE.BaseSelecting)
        {
            SetState(eENCHANTSTATE.PreSelect);
        }
        else if (currentState == eENCHANTSTATE.MaterialSelecting)
        {
            SetState(eENCHANTSTATE.PreSelect);
        }
    }

    /// <summary>
    /// ベースアイテムパネルのクリック処理
    /// </summary>
    public void OnBasePanelClick()
    {
        SetState(eENCHANTSTATE.BaseSelecting);
    }

    /// <summary>
    /// マテリアルアイテムパネルのクリック処理
    /// </summary>
    public void OnMaterialPanelClick()
    {
        SetState(eENCHANTSTATE.MaterialSelecting);
    }

    /// <summary>
    /// 上記パネルまとめて押下
    /// </summary>
    public void OnClickCombined()
    {
        string	title	= TextManager.GetString("ENCHANT_CONFIRM_TITLE");
        string	mes	= TextManager.GetString("ENCHANT_CONFIRM_MESSAGE");

        OpenCommonDialog( title, mes, YesNoDialogPanel.DIALOG_TYPE.YES_NO, onYes: () => {
            // The state is set before ExecuteComposition, so if the model completes at once, the
            // EffectPlaying set by OnCompleteComposition is not overwritten. Passing null for onNo
            // adds no handler to the No event.
            SetState(eENCHANTSTATE.ResultWaiting);
            model.ExecuteComposition();
            return;
        }, onNo:null );
    }

    /// <summary>
    /// カードクリック
    /// </summary>
    public void SetItemDetailInfo(CharacterItemInfo info)
    {
    }

    /// <summary>
    /// ベースもしくは素材のセレクトカードのクリック（操作反転済）
    /// </summary>
    /// <param name="info">選択されたカードのアイテム</param>
    public void OnClickSelectableItemCard(CharacterItemInfo info)
    {
        // Base clicks rely on the model's onSetBaseItem callback to return to PreSelect. Material
        // clicks stay in MaterialSelecting and redraw it, taking the updateOnly path when the
        // model raised onSetMaterialItem. In any other state the click only refreshes the
        // parameter panel.
        if ( currentState == eENCHANTSTATE.BaseSelecting)
        {
            model.SetBaseItem( info.Id, true );
        }
        else if ( currentState == eENCHANTSTATE.MaterialSelecting)
        {
            model.SetMaterialItem( info.Id );

            // マテリアル選択に切り替える
            SetState(eENCHANTSTATE.MaterialSelecting);
        }

        // パラメータパネルの更新
        UpdateParameterPanel();
    }

    /// <summary>
    /// アイテム全解除（分解）
    /// </summary>
    public void OnClickRemoveAllItemCard()
    {
        // Clears the selection in both view and model, then stores 0 via null so the next Show
        // starts with no base item.
        RemoveAllItems();
        model.Reset();

        WritePrefsBaseId(null);

        SetState(eENCHANTSTATE.PreSelect);
    }

    /// <summary>
    /// 戻るボタンが押された時に呼ばれる
    /// </summary>
    public void OnPressReturnButton(System.Action showTop) {
        // In the selecting states the return button goes back to PreSelect; in any other state
        // showTop is invoked, so it must not be null.
        if (currentState == eENCHANTSTATE.BaseSelecting || currentState == eENCHANTSTATE.MaterialSelecting) {
            // 選択中なら変更前の画面に戻る
            SetState(eENCHANTSTATE.PreSelect);
        } else {
            // それ以外なら終了。
            showTop();
        }
    }
    #endregion

    #region static関数

    /// <summary>
    /// 指定IDのアイテムを最後に選択していた、としてセーブする
    /// </summary>
    /// <param name="id">指定ID</param>
    private static void WritePrefsBaseId(int? id) {
        // null is stored as 0, the same value ReadPrefsBaseId reports when no item was saved.
        WebAPIManager.GetInstance().CharacterInfo.PrefsEnchantBaseItemID = id.HasValue ? id.Value : 0;
    }

    /// <summary>
    /// 最後に選択していたアイテムのIDを読み込む
    /// </summary>
    /// <returns>ゲームデータのキーIDのベースアイテムが返る。読み込みエラーの場合は、0が返る</returns>
    private static int ReadPrefsBaseId() {
        return WebAPIManager.GetInstance().CharacterInfo.PrefsEnchantBaseItemID;
    }

    #endregion

    /// <summary>
    /// 素材アイテムを含め、全てのアイテム枠のアイテムを削除（アイテム枠の表示だけを削除する訳ではない。中身も削除する）
    /// </summary>
    private void RemoveAllItems() {
        model.ClearSelectItems();
        confirmationRoot.ClearAll();
    }

    /// <summary>
    /// キャラ枠の表示切替
    /// </summary>
    /// <param name="value">trueで表示、falseで非表示</param>
    private void SetCharacterPanelVisible(bool value) {
        if (value == true) {
            onShowCharacter(false);

        } else {
            onHideCharacter(false);
        }
    }

    /// <summary>
    /// パラメータ表示・非表示
    /// </summary>
    /// <param name="value"></param>
    private void SetParameterPanelVisible(bool value) {
        if (value == true) {
            parameterPanel.Show();
        } else {
            parameterPanel.HideNow();
        }
    }

    /// <summary>
    /// 全解除(分解)ボタンの表示
    /// </summary>
    /// <param name="value"></param>
    private void SetRemoveButtonPanelVisible(bool value) {
        removeButtonPanel.SetActive(value);
    }

    /// <summary>
    /// アニメーションの発動
    /// </summary>
    /// <param name="info"></param>
    private void EffectPlay(EnchantCompositonResultInfo info) {
        
        // The prefab copy is first added as a child of this object, then moved under the transform
        // returned by Find2DUiCamera.
        GameObject ui = NGUITools.AddChild(gameObject, enchantAnimationUI);
        this.animation = ui.GetComponentInChildren<UnityEngine.Animation>();

        AnimationEvent animationEvent = new AnimationEvent();
        // Adds an event to the clip of the "Enchant" state; at AnimationSkipFrameTime, Unity calls
        // a method named OnSkipPoint on components of the GameObject that plays it.
        animationEvent.functionName = "OnSkipPoint";
        animationEvent.time = AnimationSkipFrameTime;
        this.animation["Enchant"].clip.AddEvent(animationEvent);

        ui.transform.parent = Find2DUiCamera(false).transform;

        enchantAnimation = ui.GetComponent<EnchantAnimation>();
        // The result is handed to the effect before the finish and skip-point handlers are
        // attached.
        enchantAnimation.SetParam(info);

        //演出が終わった時のコールバック
        enchantAnimation.onEffectPlayFinish += OnEffectPlayFinish;

        enchantAnimation.onSkipPoint += this.OnSkipPoint;
    }

    /// <summary>
    /// エフェクト終了時のコールバック
    /// </summary>
    void OnEffectPlayFinish() {
        SetState(eENCHANTSTATE.FinishAndReturn);
    }

    void OnSkipPoint()
    {
        // Marks the skip point as reached, which makes OnTouchAndSkip ignore further taps.
        this.isSkippedAnimation = true;
    }

    void OnCompleteComposition(EnchantCompositonResultInfo info) {
        // The state changes before the effect spawns, and the skip flag is cleared last so that
        // taps on the new effect can skip it.
        SetState(eENCHANTSTATE.EffectPlaying);
        EffectPlay(info);
        this.isSkippedAnimation = false;
    }

    /// <summary>
    /// エンチャント失敗(サーバから通常の処理として、失敗応答が返った場合)
    /// </summary>
    void OnFailedComposition(string message) {
    }

    private void OnTouchAndSkip()
    {
        // Only the first tap per effect skips; once the skip point has been reached, taps are
        // ignored.
        if (this.isSkippedAnimation)
        {
            return;
        }

        this.isSkippedAnimation = true;

        // Before any effect has spawned, a tap only sets the flag.
        if (this.animation != null)
        {
            //最後のフレームで止める
            animation["Enchant"].time = AnimationSkipFrameTime;
            enchantAnimation.Skip();
        }
        //再生中ならスキップを行う
    }

    private void OnTouchAndReturn()
    {
        // PreSelect destroys the effect and hides both touch panels.
        SetState(eENCHANTSTATE.PreSelect);
    }

    /// <summary>
    /// dialogを開く
    /// </summary>
    /// <param name="title">タイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="type">ダイアログタイプ</param>
    /// <param name="onYes">Yesを押した時のコールバック</param>
    /// <param name="onNo">Noを押した時のコールバック</param>
    private void OpenCommonDialog(string title, string message, YesNoDialogPanel.DIALOG_TYPE type, Action onYes, Action onNo)
    {
        // The dialog is created under the first UICamera found among this object's ancestors.
        UICamera camera = transform.GetComponentInParent<UICamera>();
        YesNoDialogPanel dialog = YesNoDialogPanel.CreateDialog(camera.transform, message, title, type);
        dialog.onYesClick += onYes;
        dialog.onNoClick += onNo;
    }

    /// <summary>
    /// エンチャント演出を削除
    /// </summary>
    private void DestoroyEffect() {
        // Unity's == reports a destroyed object as null, so entering PreSelect again after the
        // effect is gone skips the Destroy call.
        if (enchantAnimation != null) {
            GameObject.Destroy(enchantAnimation.gameObject);
        }        
    }

    /// <summary>
    /// 削除前の処理
    /// </summary>
    private void Destoroy() {
        // Removes the update, completion and failure handlers; the base and material handlers stay
        // subscribed.
        model.onUpdateCompositionItems -= OnUpdateCompositionItems;

        model.onCompleteComposition -= OnCompleteComposition;

        model.onFailedComposition -= OnFailedComposition;
    }
}
