/*
 * Plots up to seven chart points as dots joined by stretched line sprites under the canvas object.
 * Every spawned object is tracked so that Clear can destroy it before the next plot. SetPoints
 * turns each value into chart units, and DrawPoint and DrawLine multiply those units by scale to
 * get local pixels. Each point's date goes into a bottom-axis label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LineChart : MonoBehaviour {
  [SerializeField]
  private UILabel titleLabel;

  [SerializeField]
  private GameObject dotPrefab;

  [SerializeField]
  private GameObject linePrefab;

  [SerializeField]
  private GameObject canvas;

  [SerializeField]
  private List<UILabel> horizontalLabelList;
  [SerializeField]
  private List<UILabel> verticalLabelList;

  /// <summary>
  /// Pixels per chart unit. Because y is negative, larger values are drawn lower on the canvas.
  /// </summary>
  private Vector2 scale = new Vector2(1 * 87, -1 * 57);

  private Vector2 prevPoint;

  private static readonly int LineFillWidth = 5;

  private List<GameObject> canvansElementList = new List<GameObject>();

  void Awake() {
    this.Clear();
  }

  /// タイトルの設定値
  public void SetTitle(string text) {
    this.titleLabel.text = text;
  }

  public void SetPoints(List<Solleren.Eagle.Network.ChartPointInfo> inList) {
    if (inList == null) {
      return;
    }
    // Works on a reversed copy, so the order of the caller's list is untouched and the last input
    // entry is plotted leftmost.
    List<Solleren.Eagle.Network.ChartPointInfo> copyList = new List<Solleren.Eagle.Network.ChartPointInfo>(inList);
    copyList.Reverse();

    this.prevPoint = Vector2.zero;
    // Right-aligns the points on seven slots. With 5 points, index starts at 3, so x runs from 3
    // to 7 and horizontal labels 2 to 6 are filled.
    int index = 1 + (7-copyList.Count);
    for (int i = 0; i < copyList.Count; i++) {
      Solleren.Eagle.Network.ChartPointInfo data = copyList[i];

      var str = data.Value.ToString();
        if (data.OutOfRange) {
    str = "圏外";
        }
      // The clamp runs after the label text is taken, so the label still shows the raw value while
      // y stops at 6.
      if (data.Value > 12000) {
          data.Value = 12000;
      }

      // One chart unit per 2000. A value of 4000 gives y = 2, which is drawn at local y -114.
      Vector2 point = new Vector2(index, data.Value * 0.0005f);
      this.DrawPoint(point, str);
      if (i > 0) {
        this.DrawLine(this.prevPoint, point);
      }

      this.prevPoint = point;

      UILabel label = this.horizontalLabelList[index-1];
      label.text = data.Date;

      index++;
    }
  }

  public void Clear() {
    this.canvansElementList.ForEach(element => GameObject.DestroyImmediate(element));
    this.horizontalLabelList.ForEach((UILabel label) => label.text = string.Empty);
    this.SetTitle(string.Empty);
  }

  /// 任意のポジションに点を描く
  /// xは自分が引いた直線のx方向に合わせる
  private GameObject DrawPoint(Vector2 position, string text = "") {
    var dot = NGUITools.AddChild(this.canvas, this.dotPrefab);
    canvansElementList.Add(dot);
    dot.transform.localPosition = new Vector3(position.x * this.scale.x, 
                                              position.y * this.scale.y,
                                              -5);
    UILabel textLabel = dot.GetComponentInChildren<UILabel>();
    textLabel.text = text;

    // Dots are drawn at depth 11, above the lines at depth 10.
    dot.GetComponentInChildren<UISprite>().depth = 11;
    // For values under 1000 (y < 0.5), the text label is moved to local y -15 under the dot.
    if (position.y < 0.5) {
      Vector3 pos = textLabel.transform.localPosition;
      pos.y = -15;
      textLabel.transform.localPosition = pos;
    }

    return dot;
  }

  /// 任意のポジションに線を引く
  private void DrawLine(Vector2 from, Vector2 to) {
    var line = NGUITools.AddChild(this.canvas, this.linePrefab);
    canvansElementList.Add(line);
    line.transform.localPosition = new Vector3(from.x * this.scale.x, 
                                               from.y * this.scale.y,
                                               -5);
    line.GetComponent<UISprite>().depth = 10;
    Vector2 fromPoint = this.ScaleXY(from);
    Vector2 toPoint = this.ScaleXY(to);
    // The sprite is anchored at the from point and stretched along x by the pixel distance. From
    // (3,2) to (4,1) the heading is (87,57), the length is about 104 and the angle is about 33
    // degrees.
    float distance = Vector2.Distance(fromPoint, toPoint);
    line.transform.localScale = new Vector3(
      distance, LineFillWidth, 1);
    Vector2 heading = toPoint - fromPoint;
    //directional vector / eulerAngle
    double angle = Math.Atan2(heading.y, heading.x) * Mathf.Rad2Deg;
    line.transform.localRotation = Quaternion.Euler(0, 0, (float)angle);
  }

  private Vector2 ScaleXY(Vector2 point) {
    return new Vector2(point.x * this.scale.x,
                       point.y * this.scale.y);
  }
}
