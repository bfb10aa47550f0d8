using UnityEngine;

/// <summary>
/// スピンの方向を選ぶ矢印。同じ矢印を押すたびに強さが上がる（スピン能力の上限まで）
/// 選んだ方向と強さは着地したボールに掛かる（GolfEngine.BallSpin）
/// </summary>
public class SpinArrowGuide : MonoBehaviour, IBallSpin
{
	[SerializeField]
	SpinGuideArrow[] arrows;
	[SerializeField]
	SpinColorList[] colors;

	private int spinPowerLimit;

	public Vector2 SpinDir { get; private set; }
	public int SpinPower { get; private set; }

	public void Setup(GolfPlayer player)
	{
		spinPowerLimit = PlayerParamMaster.Instance.GetSpinPowerLimit(player.Spin);
		SpinDir = Vector2.zero;
		SpinPower = 0;
		foreach (var arrow in arrows) {
			arrow.ArrowObject.SetActive(false);
		}
	}

	public void SelectArrow(int index)
	{
		SpinGuideArrow arrow = arrows[index];
		if (SpinDir == arrow.Direction) {
			SpinPower = Mathf.Min(SpinPower + 1, spinPowerLimit);
		} else {
			SpinDir = arrow.Direction;
			SpinPower = Mathf.Min(1, spinPowerLimit);
		}
		foreach (var a in arrows) {
			a.ArrowObject.SetActive(a == arrow && SpinPower > 0);
		}
		foreach (var c in colors) {
			if (c.SpinPower == SpinPower) {
				arrow.ArrowObject.GetComponent<UIWidget>().color = c.ArrowColor;
			}
		}
	}
}
