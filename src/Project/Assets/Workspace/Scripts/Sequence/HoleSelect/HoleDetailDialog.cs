using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// ホール選択で押したホールの詳細 (パー・距離・スタミナ・自己ベスト) を出すダイアログ
/// プレイボタンでホールを確定してゴルフコースへ。スタミナが足りなければスタミナ回復ダイアログを出す
/// </summary>
public class HoleDetailDialog : MonoBehaviour
{
	[SerializeField]
	private UILabel holeName;
	[SerializeField]
	private UILabel holePar;
	[SerializeField]
	private UILabel holeDistance;
	[SerializeField]
	private UILabel holeStamina;
	[SerializeField]
	private UITexture holeMap;
	[SerializeField]
	private UILabel bestScoreLabel;
	[SerializeField]
	private UILabel bestPlayPointLabel;

	[SerializeField]
	private GameObject playButton;

	[SerializeField]
	private TweenScale panelTween;

	private CharacterHoleInfo holeInfo;

	public GameObject PlayButton
	{
		get { return playButton; }
	}

	public void ResetTweenScale()
	{
		panelTween.ResetToBeginning();
		panelTween.enabled = true;
	}

	public void SetHoleInformation(CharacterHoleInfo info)
	{
		holeInfo = info;
		HOLE_DATA data = info.GetHoleData();
		holeName.text = data.name;
		holePar.text = data.par.ToString();
		holeDistance.text = data.distance.ToString();
		holeStamina.text = data.stamina_cost.ToString();
		holeMap.mainTexture = data.PickupHoleIcon();
		bestScoreLabel.text = info.StrokeRecord.HasValue ? (info.StrokeRecord.Value - data.par).ToString("+#;-#;±0") : "-";
		bestPlayPointLabel.text = info.PlayPointsRecord.HasValue ? info.PlayPointsRecord.Value.ToString() : "-";
	}

	private void OnPlayButton()
	{
		int cost = holeInfo.GetHoleData().stamina_cost;
		if (WebAPIManager.GetInstance().CharacterInfo.ExpectedStamina < cost)
		{
			RecoverStaminaDialog.Open(cost, null);
			return;
		}
		holeInfo.ConfirmHole();
	}

	private void OnCloseButton()
	{
		gameObject.SetActive(false);
	}
}
