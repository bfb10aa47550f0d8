/*
 * Wraps a LineChart with a two-state switch that swaps between the Week and Period point lists,
 * and adds an intro effect, a back button and a close handler. Callers assign Week and then call
 * InitChart. InitChart plots the week list and builds the titles that the switch handler reuses.
 * The period title is always left empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Solleren.Eagle.Network;

public class RankingTransitionHUD : MonoBehaviour {

  public enum ButtonMode {
    Close,
    Back,
  }

  [SerializeField]
  private ToggleSwitch rankingSwitchRoot;

  [SerializeField]
  private LineChart lineChart;

  [SerializeField]
  private ScreenCover blackCover;

  [SerializeField]
  private GameObject backButton;

  private string weekChartTitle;
  private string periodChartTitle;

  private List<UITweener> tweenList;

  public List<ChartPointInfo> Week { get; set; }
  public List<ChartPointInfo> Period { get; set; }

  void Awake() {
    // Tweeners are collected once here, so ShowEffect only plays the ones present at Awake.
    this.tweenList = new List<UITweener>(base.GetComponentsInChildren<UITweener>());
    this.blackCover.gameObject.SetActive(false);
  }

  void Start() {
    // Each change clears the chart before plotting, because SetPoints only adds objects.
    this.rankingSwitchRoot.OnChange += (ToggleSwitch.State state) => {
      if (state == ToggleSwitch.State.Normal) {
        this.lineChart.Clear();
        this.lineChart.SetPoints(this.Week);
        this.lineChart.SetTitle(this.weekChartTitle);
      }
      else if (state == ToggleSwitch.State.Toggle) {
        this.lineChart.Clear();
        this.lineChart.SetPoints(this.Period);
        this.lineChart.SetTitle(this.periodChartTitle);
      }
    };
  }

  /// グラフの初期化
  public void InitChart() {
    this.lineChart.SetPoints(this.Week);
    this.CreateTitleTexts();
    this.lineChart.SetTitle(this.weekChartTitle);
  }

	public void SetButtonMode(ButtonMode mode) {
		this.backButton.SetActive(mode == ButtonMode.Back);
	}

  public void ShowEffect() {
    this.blackCover.gameObject.SetActive(true);
    this.tweenList.ForEach((UITweener tween) => tween.Play(true));
  }

  private void OnClickCloseButton() {
    GameObject.DestroyImmediate(this.gameObject);
  }

  private void CreateTitleTexts() {
    // Takes the smallest Value in Week and the first entry holding it. The title shows that value,
    // or the fixed out-of-range text when that entry is flagged.
    int periodMin = this.Week.Select(info => info.Value).Min();
    ChartPointInfo minInfo = this.Week.Where(info => info.Value == periodMin).First();

    if (minInfo.OutOfRange) {
      this.weekChartTitle = string.Format(TextManager.GetString("RANKING_TRANSITION_WEEK_CHART_TITLE"), "圏外");
    } else {
      this.weekChartTitle = string.Format(TextManager.GetString("RANKING_TRANSITION_WEEK_CHART_TITLE"), periodMin);
    }
    this.periodChartTitle = string.Empty;
  }
}
