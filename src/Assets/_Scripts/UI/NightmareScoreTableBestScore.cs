using UnityEngine;

namespace GolfUI {
	/// <summary>
	/// ナイトメアのスコア表のベストスコアとホール詳細ボタン
	/// </summary>
	public class NightmareScoreTableBestScore : MonoBehaviour {
		[SerializeField]
		private UILabel bestStrokeLabel;

		[SerializeField]
		private UIButton holeDetailButton;

		private System.Action onHoleDetailButton;

		public void SetBestStroke(int bestStroke) {
			bestStrokeLabel.text = bestStroke.ToString();
		}

		public void SetHoleDetailButtonAction(System.Action action) {
			onHoleDetailButton = action;
		}

		public void SetHoleDetailEnable(bool enable) {
			holeDetailButton.gameObject.SetActive(enable);
		}

		private void OnHoleDetailButton() {
			if (onHoleDetailButton != null) {
				onHoleDetailButton();
			}
		}
	}
}
