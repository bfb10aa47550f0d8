using UnityEngine;

namespace GolfUI {
	/// <summary>
	/// ナイトメアのスコア表の合計 (パー合計・打数合計)
	/// </summary>
	public class NightmareScoreTableTotalScore : MonoBehaviour {
		[SerializeField]
		private UILabel parTotalLabel;

		[SerializeField]
		private UILabel scoreTotalLabel;

		[SerializeField]
		private GameObject lastHoleEffect;

		public void SetTotal(int parTotal, int scoreTotal) {
			parTotalLabel.text = parTotal.ToString();
			scoreTotalLabel.text = scoreTotal > 0 ? scoreTotal.ToString() : "-";
			lastHoleEffect.SetActive(false);
		}

		public void ShowLastHoleEffect() {
			lastHoleEffect.SetActive(true);
		}
	}
}
