/*
 * Drives a reusable yes/no dialog loaded from a UI prefab. The static Open overloads place it
 * under the 2D UI camera through CreateDialog, then attach the caller's handlers to the yes and no
 * events. SwitchDialogType shows one of three button layouts. OnYesClick and OnNoClick raise their
 * event before optionally destroying the object, and the destruction raises onDestroy. The Android
 * back key goes either to a custom handler or to the yes or no path.
 */
using UnityEngine;
using System;
using Eagle;
using Eagle.UI;

public class YesNoDialogPanel : MonoBehaviour {

  private const string prefabPath = "UIs/Shareds/Yes No Dialog UI";

  public event Action onYesClick;

  public event Action onNoClick;

  public event Action onDestroy;

  /// <summary>
  /// Changed only by SwitchDialogType, and only for the three known layouts.
  /// </summary>
  private DIALOG_TYPE type;
  [SerializeField]
  private GameObject rightYesButton;
  [SerializeField]
  private GameObject leftNoButton;
  [SerializeField]
  private GameObject centerYesButton;
  [SerializeField]
  private GameObject rightWideYesButton;
  [SerializeField]
  private GameObject leftWideNoButton;
  /// <summary>
  /// These labels are filled in Awake from the button objects' children. The button text properties
  /// read and write them, so those properties need Awake to have run.
  /// </summary>
  private UILabel leftButton;
  private UILabel rightButton;
  private UILabel leftWideButton;
  private UILabel rightWideButton;
  private UILabel centerButton;
  [SerializeField]
  private UILabel title;
  [SerializeField]
  private UILabel message;
  [SerializeField]
  private bool isDestroyOnButtonClick;
  /// <summary>
  /// Backing delegate for onAndroidBack. While it has any handler, the back key calls it instead of
  /// the default yes or no path.
  /// </summary>
  private Action _onAndroidBack;


  /// <summary>
  /// ダイアログの種類
  /// YES_NO: 選択ボタン
  /// YES_ONLY: OKボタン
  /// YES_NO_WIDE: 長ボタンの選択
  /// </summary>
  public DIALOG_TYPE Type {
    get {
      return type;
    }
    set {
      SwitchDialogType(value);
    }
  }

  /// <summary>
  /// ダイアログのタイトル
  /// </summary>
  public string Title {
    get {
      return title.text;
    }
    set {
      title.text = value;
    }
  }

  /// <summary>
  /// ダイアログのメッセージ
  /// </summary>
  public string Message {
    get {
      return message.text;
    }
    set {
      message.text = value;
    }
  }

  /// <summary>
  /// ボタンを押したときに破棄するかどうか
  /// YesかNo共通
  /// </summary>
  public bool IsDestroyOnButoonClick {
    get {
      return isDestroyOnButtonClick;
    }
    set {
      isDestroyOnButtonClick = value;
    }
  }

  /// <summary>
  /// 左ボタンの文字列
  /// </summary>
  public string LeftButtonText {
    get {
      return this.leftButton.text;
    }
    set {
      this.leftButton.text = value;
    }
  }

  /// <summary>
  /// 右ボタンの文字列
  /// </summary>
  public string RightButtonText {
    get {
      return this.rightButton.text;
    }
    set {
      this.rightButton.text = value;
    }
  }

  /// <summary>
  /// 左横長ボタンの文字列
  /// </summary>
  public string LeftWideButtonText {
    get {
      return this.leftWideButton.text;
    }
    set {
      this.leftWideButton.text = value;
    }
  }

  /// <summary>
  /// 右横長ボタンの文字列
  /// </summary>
  public string RightWideButtonText {
    get {
      return this.rightWideButton.text;
    }
    set {
      this.rightWideButton.text = value;
    }
  }

  /// <summary>
  /// 中央ボタンの文字列
  /// </summary>
  public string CenterButtonText {
    get {
      return this.centerButton.text;
    }
    set {
      this.centerButton.text = value;
    }
  }

  /// <summary>
  /// アップデートダイアログかどうか
  /// </summary>
  public bool IsUpdateDialog {
      set {
          this.transform.localPosition = new Vector3(0, 0, -555);
      }
  }

  /// <summary>
  /// Caches the labels first, then starts in the two-button YES_NO layout. CreateDialog switches to
  /// the requested type right after loading.
  /// </summary>
  private void Awake() {
    leftButton = leftNoButton.GetComponentInChildren<UILabel>();
    rightButton = rightYesButton.GetComponentInChildren<UILabel>();
    leftWideButton = leftWideNoButton.GetComponentInChildren<UILabel>();
    rightWideButton = rightWideYesButton.GetComponentInChildren<UILabel>();
    centerButton = centerYesButton.GetComponentInChildren<UILabel>();
    SwitchDialogType(DIALOG_TYPE.YES_NO);
  }

  private void OnDestroy() {
    if (onDestroy != null) {
      onDestroy();
    }
  }

  /// <summary>
  /// Example: CreateDialog(parent, "Saved") gives a YES_ONLY dialog with only the center button
  /// active and an empty title. Destroy-on-click is turned on whatever the prefab's serialized flag
  /// says.
  /// </summary>
  public static YesNoDialogPanel CreateDialog(Transform parent, string message = "", string title = "", DIALOG_TYPE type = DIALOG_TYPE.YES_ONLY) {

    GameObject go = UIBehaviour.LoadChildUIFromPath(parent, prefabPath);

    YesNoDialogPanel dialog = go.GetComponentInChildren<YesNoDialogPanel>();
    dialog.IsDestroyOnButoonClick = true;
    dialog.Type = type;
    dialog.Title = title;
    dialog.Message = message;

    return dialog;
  }

  public static YesNoDialogPanel Open(String title, String message, Action onYes, Action onNo, DIALOG_TYPE type) {

    var parent = UIBehaviour.Find2DUiCamera(false);
    var dialog = CreateDialog(parent, message, title, type);
    // Adding a null handler leaves an event unchanged, which lets the shorter overloads pass null.
    dialog.onYesClick += onYes;
    dialog.onNoClick += onNo;

    return dialog;
  }

  public static YesNoDialogPanel Open(String title, String message, Action onYes, Action onNo) {
    return Open(title, message, onYes, onNo, DIALOG_TYPE.YES_NO);
  }

  /// <summary>
  /// The single callback is bound to the yes event; the no event stays empty.
  /// </summary>
  public static YesNoDialogPanel Open(String title, String message, Action onOk) {
    return Open(title, message, onOk, null, DIALOG_TYPE.YES_ONLY);
  }

  public static YesNoDialogPanel Open(String title, String message) {
    return Open(title, message, null, null, DIALOG_TYPE.YES_ONLY);
  }

  /// <summary>
  /// YES_NO shows the narrow right and left buttons, YES_ONLY shows only the center one, and
  /// YES_NO_WIDE shows the wide pair. Any other value returns before type is stored, leaving both
  /// the buttons and Type as they were.
  /// </summary>
  private void SwitchDialogType(DIALOG_TYPE type) {
    switch(type) {
      case DIALOG_TYPE.YES_NO:
        rightYesButton.SetActive(true);
        leftNoButton.SetActive(true);
        centerYesButton.SetActive(false);
        rightWideYesButton.SetActive(false);
        leftWideNoButton.SetActive(false);
      break;
      case DIALOG_TYPE.YES_ONLY:
        rightYesButton.SetActive(false);
        leftNoButton.SetActive(false);
        centerYesButton.SetActive(true);
        rightWideYesButton.SetActive(false);
        leftWideNoButton.SetActive(false);
      break;
      case DIALOG_TYPE.YES_NO_WIDE:
        rightYesButton.SetActive(false);
        leftNoButton.SetActive(false);
        centerYesButton.SetActive(false);
        rightWideYesButton.SetActive(true);
        leftWideNoButton.SetActive(true);
      break;
      default:
        return;
    }
    this.type = type;
  }

  /// <summary>
  /// Handlers run first, while the panel still exists. With destroy-on-click set, the object is
  /// then destroyed through NGUITools, which leads to onDestroy.
  /// </summary>
  public void OnYesClick() {
    if (onYesClick != null) {
      onYesClick();
    }
    if (IsDestroyOnButoonClick) {
      NGUITools.Destroy(this.gameObject);
    }
  }

  public void OnNoClick() {
    if (onNoClick != null) {
      onNoClick();
    }
    if (IsDestroyOnButoonClick) {
      NGUITools.Destroy(this.gameObject);
    }
  }

  /// <summary>
  /// Marks the listener as having received the event before any handler runs. A custom handler
  /// takes over completely and closes nothing by itself. Otherwise a YES_ONLY dialog answers yes,
  /// since only its center button is shown, and YES_NO or YES_NO_WIDE answers no.
  /// </summary>
  public void OnAndroidBackButton(global::AndroidBackListener listener) {
    listener.EventReceived = true;

    if (_onAndroidBack != null) {
      _onAndroidBack();
    } else {
      if (Type == DIALOG_TYPE.YES_ONLY) {
        OnYesClick();
      } else {
        OnNoClick();
      }
    }
  }

  public event Action onAndroidBack {
    add {
      _onAndroidBack += value;
    }
    remove {
      _onAndroidBack -= value;
    }
  }

  public enum DIALOG_TYPE {
    YES_NO,
    YES_ONLY,
    YES_NO_WIDE,
  }
}
