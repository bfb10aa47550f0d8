/*
 * Runs the daily login bonus. A static entry point checks whether the day changed and asks the
 * server for the total login days. It may play a first-time scenario, then loads the bonus HUD,
 * while a static continuation waits for the HUD to close or the flow to skip. The HUD lays out
 * fourteen day cards and stamps earlier days, then stamps today and shows the item it gives.
 */
using UnityEngine;
using System.Collections;

using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

using Eagle;

/// <summary>
/// ログインボーナス.
/// </summary>
/// <remarks>
/// 使用方法<br />
/// <code>LoginBonus.ShowLoginBonus(DynamicallyShowDialog, addPresentBoxCount);</code>
/// </remarks>
public class LoginBonus : Eagle.UI.UIBehaviour
{
	[SerializeField]
	private GameObject rewardCardPref;

	[SerializeField]
	private UIGrid rewardRoot;

	[SerializeField]
	private GameObject itemGetPanel;

	[SerializeField]
	private GameObject screenTouchPanel;

	public static readonly string SharedKeyTotalLoginDay = "TotalLoginDay";

	public static readonly string SharedKeylastLoginDate = "LastLoginDate";

	/// <summary>
	/// 次に動くメソッド
	/// </summary>
	private static System.Action next;

	private ItemGetPanel itemGetPanelComponent;

	/// <summary>
	/// 今日のスロットのコンポーネント
	/// </summary>
	private DayRewardCard todayCard;

	/// <summary>
	/// 次に動くメソッドを呼ぶ.
	/// </summary>
	private static void OnComplete()
	{
		// Runs the stored continuation and then clears it.
		if (next != null)
		{
			next();
			next = null;
		}
	}

	/// <summary>
	/// ログインボーナスの実行
	/// </summary>
	/// <param name="onComplete">実行後に次に動くメソッド</param>
	/// <param name="addPresentBoxCount">Add present box count.</param>
	public static void ShowLoginBonus(System.Action onComplete, System.Action<int> addPresentBoxCount)
	{ 
		LoginBonus.next = onComplete;

		WebAPIManager manager = WebAPIManager.GetInstance();
		WebAPI webAPI = manager.WebAPI;
		APIInterface api = webAPI.Interface;

		// 日付が変更されていなかったらログインボーナスを表示しない
		if(!DateChanged()) {
			// With no date change the continuation runs at once and no request is made.
			OnComplete();
			return;
		}
		
		Task<LoginBonusResponse> task = api.LoginBonusAsync(manager.CharacterInfo.Id)
			.OnComplete(t => {
				// The total is stored first because ArrangeLoginBonusCard reads it; a total of
				// zero goes straight to the continuation.
				if (t.IsCompleted) {

					// 累計ログイン回数はログインボーナスを表示しなくても、一応ここに入れておく
					SharedObjectManager.Register(SharedKeyTotalLoginDay, t.Result.TotalLoginDays);

					// ログインボーナスがない場合はそのまま続ける.
					if(t.Result.TotalLoginDays == 0)
					{
						next();
						return;
					}

					// ログボシナリオが見れていない→ログボシナリオを見る
					if(!PlayerPrefsManager.GetBool(PlayerPrefsManager.UserKey.LoginBonusScenario))
					{
						// The scenario flag is set before playing, so the scenario is shown only
						// once, and the HUD loads when it ends.
						PlayerPrefsManager.SetBool(PlayerPrefsManager.UserKey.LoginBonusScenario, true);
						Scenario.Play("LoginBonus_01", () => ShowLoginBonus());
					}
					else
					{
						ShowLoginBonus();
					}

					// プレゼントボックスの数を増やすのは最後に.
					addPresentBoxCount(1);
				}
			});

		// The callback passed here reruns the whole flow with the current continuation and the
		// same present box callback.
		webAPI.StartTask(task, () => ShowLoginBonus(next, addPresentBoxCount), true);
	}
	
	/// <summary>
	/// ログインボーナスのHUDをロード
	/// </summary>
	private static void ShowLoginBonus()
	{
		// シーンをまたいでいる可能性があるので、ロードしておく.
		UnityEngine.Transform ui2dCamera = Find2DUiCamera(false);
		LoadChildUIFromPath(ui2dCamera, "UIs/LoginBonusHUD/Login Bonus HUD");
	}

	/// <summary>
	/// 前回ログインした日と今日が変わっているかどうか
	/// </summary>
	/// <returns><c>true</c>, if changed was dated, <c>false</c> otherwise.</returns>
	public static bool DateChanged()
	{
		if (!EnabledFeatures.Instance.IsFeatureEnabled("LoginBonus"))
		{
			return false;
		}

		if(!TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3))
		{
			return false;
		}

		// Compares today's local date in yyyy/MM/dd form with the one stored in the shared object
		// store. When none is stored, today's date is stored and the day counts as changed.
		System.DateTime now = System.DateTime.Now;
		string lastLogin = SharedObjectManager.Get(SharedKeylastLoginDate) as string;

		if(string.IsNullOrEmpty(lastLogin))
		{
			SharedObjectManager.Register(SharedKeylastLoginDate, now.ToString("yyyy/MM/dd"));
			return true;
		}
		else if(lastLogin != now.ToString("yyyy/MM/dd"))
		{
			return true;
		}
		return false;
	}
	
/// <summary>
	/// スロットカードなどを並べる.
	/// </summary>
	void Start ()
	{
		ArrangeLoginBonusCard();
	}
	
	private void Awake()
	{
		itemGetPanelComponent = itemGetPanel.GetComponent<ItemGetPanel>() as ItemGetPanel;
	}

	/// <summary>
	/// スロットカードなどを並べる.
	/// </summary>
	private void ArrangeLoginBonusCard()
	{
		// Read from the value ShowLoginBonus registers before loading this HUD.
		int totalDays = (int)SharedObjectManager.Get(SharedKeyTotalLoginDay);

		for (int i = 1; i <= 14; ++i)
		{
			DayRewardCard card
				= LoadChildUIFromPrefab(rewardRoot.transform, rewardCardPref).GetComponent<DayRewardCard>();
			
			LOGIN_BONUS_DATA loginBonusData
				= MasterDataManager.Instance.Get<LoginBonusTable>().GetDay(i);

			card.SetInfo(loginBonusData);
			
			// Example: a total of 5 stamps days 1 to 4 at once and makes day 5 today's card. A
			// total above 14 stamps every card and leaves no today card, so no item panel appears.
			if(i < totalDays)
			{
				card.Stamped();
			}
			if (i == totalDays) 
			{
				todayCard = card;
			}
		}
		
		// GridやTableの子要素にNGUITools.AddChildでInstantiateしたオブジェクトがすぐに配置されないため.
		rewardRoot.repositionNow = true;
		
		SceneSelector.CloseNowLoading();

		StartCoroutine(delayedStamped());
	}

	IEnumerator delayedStamped()
	{
		// ローディング画面が閉じるのを待つ
		yield return new WaitForSeconds (0.1f); 

		// 終端の今日スロットにスタンプが押される
		if (todayCard != null) 
		{
			todayCard.Stamp ();
			
			yield return new WaitForSeconds (1.0f);
			//アイテムゲットパネル表示
			this.itemGetPanelComponent.SetInfo(todayCard.loginBonusData);
			this.itemGetPanel.SetActive (true);
		}
	}

	/// <summary>
	/// ログインボーナスダイアログを閉じる
	/// </summary>
	public void OnClose()
	{
		// Destroys the HUD, then runs the continuation stored by ShowLoginBonus.
		Destroy(this.gameObject);
		OnComplete();
	}

	public void onTouchScreen() {
		//パネルのTween中は何もしない
		if (itemGetPanelComponent.isTweenPlaying) {
			return;
		}
		
		// Hides the item panel and the full-screen touch panel together.
		this.itemGetPanel.SetActive (false);
		this.screenTouchPanel.SetActive (false);
	}
	
	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		// Marks the back key as handled before closing.
		listener.EventReceived = true;
		this.OnClose();
	}
}
