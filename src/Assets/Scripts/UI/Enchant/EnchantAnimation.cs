using UnityEngine;

/// <summary>
/// エンチャント演出。アニメーションのイベントでアイコンと数値を止め、付いたパラメータを見せる
/// </summary>
public class EnchantAnimation : MonoBehaviour {

	public System.Action onEffectPlayFinish;
	public System.Action onSkipPoint;

	[SerializeField]
	private EnchantAnimationEventReciever eventReciever;
	[SerializeField]
	private RandomIcon randomIcon;
	[SerializeField]
	private UILabel paramNameLabel;
	[SerializeField]
	private UILabel paramValueLabel;

	private EnchantCompositonResultInfo info;

	void Awake() {
		eventReciever.onStartRandomAnimation += OnStartRandomAnimation;
		eventReciever.onStopIconAnimation += OnStopIconAnimation;
		eventReciever.onStopNumberAnimation += OnStopNumberAnimation;
		eventReciever.onFinishAnimation += OnFinishAnimation;
		eventReciever.onSkipPoint += OnSkipPoint;
	}

	public void SetParam(EnchantCompositonResultInfo info) {
		this.info = info;
		// アイコンは SKILL_POWER から STABILITY の順
		randomIcon.LastIndex = (int)info.ParamType - 1;
		paramNameLabel.text = string.Empty;
		paramValueLabel.text = string.Empty;
	}

	/// <summary>
	/// 演出を飛ばして結果を見せる
	/// </summary>
	public void Skip() {
		OnStopIconAnimation();
		OnStopNumberAnimation();
	}

	void OnStartRandomAnimation() {
		randomIcon.StartAnimation();
	}

	void OnStopIconAnimation() {
		randomIcon.StopAnimation();
		paramNameLabel.text = info.afterItem.GetEnchantParamName();
	}

	void OnStopNumberAnimation() {
		paramValueLabel.text = "+" + info.ParamValue.ToString();
	}

	void OnFinishAnimation() {
		if (onEffectPlayFinish != null) {
			onEffectPlayFinish();
		}
	}

	void OnSkipPoint() {
		if (onSkipPoint != null) {
			onSkipPoint();
		}
	}
}
