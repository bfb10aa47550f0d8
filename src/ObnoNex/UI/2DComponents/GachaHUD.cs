/*
 * Runs the gacha selection screen. On Start it loads the header and chat UI, keeps only the gacha
 * entries that have master data, sorts them by x, and centres the scroll panel on a tutorial
 * gacha, on the gacha saved under "DefaultGachaCode", or on StartGacha. It then waits until every
 * gacha reports LoadFinished before it closes the loading screen and starts the tutorial flow.
 * When centring ends, the panel's clip offset picks the current gacha, which alone becomes
 * clickable and drives the sister, the dots, the arrows and the neighbour balloon icons. Points
 * show on the shared panel, or on the gacha whose execute dialog is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GachaHUD : Eagle.UI.UIBehaviour {
	//ガチャのスワイプの際に意図しないスワイプを防ぐためのマージン
	const float GachaSwipeMargin = 10f;
	/// <summary>
	/// Distance from a cell step, in clip-offset units, beyond which Update hides the sister.
	/// </summary>
	const float GachaHiddenRange = 30;
	/// <summary>
	/// Offset added to the spring target when CenteringGacha moves the panel.
	/// </summary>
	const float GachaDefaultX =  35f;
	[SerializeField] 
	private UIPanel gachaPanel;
	private UIGrid gachaGrid;
	private UICenterOnChild centerChild;

	[SerializeField]
	private Gacha StartGacha;
	[SerializeField]
	private Gacha TutorialFreeGacha;
	[SerializeField]
	private Gacha TutorialRareGacha;
	[SerializeField] private GachaSisters sisters;
	[SerializeField] private GameObject leftAllow;
	[SerializeField] private GameObject rightAllow;
	[SerializeField] private UISprite leftBaloonIcon;
	[SerializeField] private UISprite rightBaloonIcon;
	[SerializeField] private GachaPointsPanel pointsPanel;
	[SerializeField] private GachaHistoryDialog historyDialog;
	[SerializeField] private BoxGachaExplainDialog boxGachaExplainDialog;
	[SerializeField] private Dots dots;


	/// <summary>
	/// Sorted by localPosition.x after loading, so an index derived from the clip offset maps to
	/// the gacha shown at that position.
	/// </summary>
	private List<Gacha> gachaList = new List<Gacha>();

	private GameObject headerUI;
	[SerializeField]GameObject ui2dCamera;

	private void Awake()
	{
		// Tutorial setup and the cover attach run in Awake, before Start loads the UI.
		TutorialManager.Instance.SetUpTutorial(null);
		TutorialManager.Instance.AttachCover(ui2dCamera.transform);
	}

	private void SetFsmVariables()
	{
		// Passes scene objects to the tutorial state machine. The button entries are filled only
		// for the FreeGacha and RareGacha steps, each pointing at that gacha's "Dummy Button"
		// child.
		var variables = TutorialManager.Instance.Fsm.FsmVariables;
		variables.GetFsmGameObject("ui2dCamera").Value = ui2dCamera;
		variables.GetFsmGameObject("headerUI").Value = headerUI;
		if(TutorialManager.Instance.TutorialStep == TutorialStepID.FreeGacha)
		{
			variables.GetFsmGameObject("normalGachaButton").Value = TutorialFreeGacha.button.transform.FindChild("Dummy Button").gameObject;
			variables.GetFsmGameObject("onceButton").Value = TutorialFreeGacha.onceButton;
		}
		else if (TutorialManager.Instance.TutorialStep == TutorialStepID.RareGacha)
		{
			variables.GetFsmGameObject("rareGachaButton").Value = TutorialRareGacha.button.transform.FindChild("Dummy Button").gameObject;
			variables.GetFsmGameObject("onceButton").Value = TutorialRareGacha.onceButton;
		}
	}

	private bool IsFinishedLoading()
	{
		foreach (Gacha gacha in gachaList)
		{
			if (!gacha.LoadFinished)
				return false;
		}
		return true;
	}
	
	private IEnumerator Start()
	{

		Load2DUIObjects();
		// Centring runs only after the frame in which Load2DUIObjects ran has ended.
		yield return new WaitForEndOfFrame();

		if (!TutorialManager.Instance.IsTutorialAchieved()
		    && TutorialManager.Instance.TutorialStep == TutorialStepID.FreeGacha)
		{
			CenteringGacha(TutorialFreeGacha);
		}
		else if(!TutorialManager.Instance.IsTutorialAchieved()
		        && TutorialManager.Instance.TutorialStep == TutorialStepID.RareGacha)
		{
			CenteringGacha(TutorialRareGacha);
		}
		else
		{
			// A null value, or a code that matches no gacha, keeps StartGacha; if several gachas
			// match, the last one in x order wins.
			var defaultGachaCode = Eagle.SharedObjectManager.Get("DefaultGachaCode") as int?;
			Gacha startGacha = StartGacha;
			//選択したガチャ表示の設定がsharedObjectに保存されていたら、その番号のガチャを表示
			if(defaultGachaCode != null)
			{
				foreach (Gacha gacha in gachaList)
				{
					if (gacha.GachaCode ==  (int)defaultGachaCode)
						startGacha = gacha;
				}
			}
			CenteringGacha(startGacha);
		}
		// Polls once per frame; if any gacha never sets LoadFinished, InitializeFinished is never
		// reached.
		while (!IsFinishedLoading())
		{
			yield return null;
		}
		InitializeFinished();
	}

	private void InitializeFinished()
	{
		Eagle.SceneSelector.CloseNowLoading();
		// Fsm can be null; then no variables are passed, but the start event is still sent.
		if(TutorialManager.Instance.Fsm != null)
		{
			SetFsmVariables();
		}

		TutorialManager.Instance.SendEvent("TUTORIAL START", false);
		// The box gacha explanation shows only once the tutorial is achieved.
		if(TutorialManager.Instance.IsTutorialAchieved())
		{
			boxGachaExplainDialog.ShowDialog();
		}
	}

	private void CenteringGacha(Gacha gacha)
	{
		UIScrollView scrollView = gachaPanel.gameObject.GetComponent<UIScrollView>();
		SpringPanel springPanel = scrollView.GetComponent<SpringPanel>();
		//センタリングのよって位置が微妙にずれるので調整
		springPanel.target.x = -gacha.transform.localPosition.x + GachaDefaultX;
		springPanel.enabled = true;
	}

	private void Load2DUIObjects()
	{
		var camera2d = transform.Find ("2D UI Objects").GetComponentInChildren<UICamera> ();
		var parent = camera2d.transform;
		headerUI = LoadChildUI (parent, "UIs/HeaderUI/Header UI");
		LoadChildUI (parent, GuildChatUI.chatUIPath);
		sisters.HideSister ();
		// gachaList is still empty at this point, so only the shared points panel is shown.
		UpdateGachaPointsPanel (null);

		gachaGrid = gachaPanel.GetComponentInChildren<UIGrid> ();
		centerChild = gachaPanel.GetComponentInChildren<UICenterOnChild>();
		// onFinished fires after each centring and calls OnGachaChange to refresh which gacha is
		// current.
		centerChild.onFinished = OnGachaChange;
		gachaList = CreateShowableGacha ();
		//X位置をもとにGachaをソートする
		gachaList = gachaList.OrderBy (gacha => gacha.transform.localPosition.x).ToList();

		SetClipRange (gachaPanel.transform);

		// Recenter runs after unmatched gachas are destroyed and the clip offset is set.
		centerChild.Recenter ();
	}

	private List<Gacha> CreateShowableGacha()
	{
		List<Gacha> gachaList = new List<Gacha>();
		var table = MasterDataManager.Instance.Get<GachaTable>();
		var allGacha = table.All ();
		// Each kept gacha gets OnGachaExecuteDialogChange, so opening or closing its dialog moves
		// the points display.
		foreach (var gacha in gachaGrid.GetComponentsInChildren<Gacha>())
		{
			//マスターデータに格納されているGachaCodeから該当するGachaDataを検索し、格納
			var gachaData = allGacha.FirstOrDefault (g => g.code == gacha.GachaCode);
			//マスターにデータがない場合はリストに追加しない
			if(gachaData != null)
			{
				gacha.GachaData = gachaData;
				gacha.onExecuteDialogChange += OnGachaExecuteDialogChange;
				gachaList.Add(gacha);
			}
			else if(gacha != null)
			{
				// Entries whose code is absent from master data are destroyed, so they never enter
				// gachaList.
				NGUITools.Destroy(gacha.gameObject);
			}
		}

		return gachaList;
	}

	/// <summary>
	/// gachaPanelのシザースオフセットの位置を補正
	/// </summary>
	/// <param name="parent">Parent.</param>
	private void SetClipRange(Transform parent)
	{	
		var clipOffset = (Vector4)gachaPanel.clipOffset;
		// The clip offset takes the panel's own local x and y; Update and OnGachaChange read its
		// x.
		clipOffset.x = parent.localPosition.x;
		clipOffset.y = parent.localPosition.y;
		gachaPanel.clipOffset = clipOffset;
	}

	private void Update()
	{
		// Distance past the last multiple of the step (cellWidth minus GachaSwipeMargin); e.g. a
		// cellWidth of 210 gives a step of 200, and an offset of 235 yields 35, which is above
		// GachaHiddenRange, so the sister hides between gachas.
		var x = Mathf.Abs(gachaPanel.clipOffset.x % (gachaGrid.cellWidth - GachaSwipeMargin));


		if(x > GachaHiddenRange)
		{
			sisters.HideSister();
		}

	}

	private void OnPressReturnButton()
	{
		// The first gacha that handles the return press ends the loop; if none does, the main menu
		// loads.
		foreach (var item in gachaList) 
		{
			if(item.OnPressReturnButton())
				return;
		}
		Eagle.SceneSelector.LoadMainMenu ();
	}

	private void OnGachaChange()
	{
		// Truncating division turns the offset into a list index; e.g. an offset of 400 with a
		// step of 200 gives index 2. The index must fall within gachaList.
		var index = (int)(gachaPanel.clipOffset.x / (gachaGrid.cellWidth - GachaSwipeMargin));

		//現在表示されているガチャ以外はタッチできないように設定
		Gacha changedGacha = gachaList[index];

		UpdateEnableGacha(changedGacha);
		sisters.UpdateGachaData (changedGacha.GachaData);
		dots.Set(changedGacha.DotNo);
		// Each arrow shows only when a neighbour exists on that side.
		leftAllow.SetActive (index > 0);
		rightAllow.SetActive (index < gachaList.Count - 1);
		
		Gacha leftGacha = index > 0 ? gachaList[index - 1] : null;
		SetBallonIcon (leftBaloonIcon, leftGacha);
		Gacha rightGacha = index < gachaList.Count -1 ? gachaList[index + 1] : null;
		SetBallonIcon (rightBaloonIcon, rightGacha);
	}

	private void SetBallonIcon(UISprite sprite, Gacha gacha)
	{
		// With no neighbour, the balloon keeps its previous sprite; the matching arrow is hidden
		// in OnGachaChange.
		if(gacha == null)
			return;
		sprite.spriteName = gacha.IconSpriteName;
	}

	private void UpdateEnableGacha(Gacha gacha)
	{
		// Only the given gacha stays clickable; passing null makes them all unclickable.
		gachaList.ForEach (obj => obj.Clickable = obj == gacha);
	}

	private void OnGachaExecuteDialogChange(Gacha gacha)
	{
		UpdateGachaPointsPanel (gacha);
	}

	private void UpdateGachaPointsPanel(Gacha gacha)
	{
		var userInfo = WebAPIManager.GetInstance ().UserInfo;
		
		pointsPanel.gameObject.SetActive (false);
		foreach (var item in gachaList) 
		{
			item.PointPanel.gameObject.SetActive(false);
		}
		// Every panel is hidden first. The gacha's own panel then shows only while its execute
		// dialog is visible; otherwise the shared panel shows.
		if(gacha != null && gacha.IsExcuteDialogVisible)
		{
			gacha.PointPanel.gameObject.SetActive(true);
			gacha.PointPanel.UpdatePoints(userInfo);
		}
		else
		{
			pointsPanel.gameObject.SetActive(true);
			pointsPanel.UpdatePoints(userInfo);
		}
	}

	private void OnHistoryButton()
	{
		//	履歴データを取得
		historyDialog.GetGachaHistory(1);
	}
}
