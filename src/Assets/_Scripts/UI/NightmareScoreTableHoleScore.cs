using UnityEngine;

namespace GolfUI {
	/// <summary>
	/// ナイトメアのスコア表の 1 ホール分 (ホール番号・パー・打数)
	/// </summary>
	public class NightmareScoreTableHoleScore : MonoBehaviour {
		[SerializeField]
		private UILabel holeNumberLabel;

		[SerializeField]
		private UILabel parLabel;

		[SerializeField]
		private UILabel strokeLabel;

		[SerializeField]
		private GameObject grayBackground;

		[SerializeField]
		private GameObject currentMark;

		public void SetHoleInfo(int holeNumber, int par, bool isGray) {
			holeNumberLabel.text = holeNumber.ToString();
			parLabel.text = par.ToString();
			strokeLabel.text = "-";
			grayBackground.SetActive(isGray);
			currentMark.SetActive(false);
		}

		public void SetStroke(int stroke) {
			strokeLabel.text = stroke.ToString();
		}

		public void SetCurrent(bool isCurrent) {
			currentMark.SetActive(isCurrent);
		}
	}
}
