/*
 * Fills a shot result panel after each shot: SetShotResult writes the stroke number and the
 * rounded remaining yards into one label, then shows or hides the point gain ratio, and both
 * labels are blanked whenever the component is enabled or disabled.
 */
using Eagle;
using UnityEngine;

public class ShotResultUI : MonoBehaviour
{
    #region Constants
    static readonly string shotResultFormat = "[caf5a3]{0}H目    [fffad1]残り:{1}y";
    #endregion
    #region Serialize Fields
    [SerializeField]
    private GameObject  playPointLabel;

    [SerializeField]
    private UILabel shotAndYardLabel;

    [SerializeField]
    private UISprite playPointGainImage;
    [SerializeField]
    private UILabel playPointGainLabel;
    #endregion

    #region Lifecycle Event
    void OnEnable()
    {
    	shotAndYardLabel.text = string.Empty;
    	playPointGainLabel.text = string.Empty;
    }

	void OnDisable()
	{
    	shotAndYardLabel.text = string.Empty;
    	playPointGainLabel.text = string.Empty;
	}
    #endregion

    #region internal method
    private void ShowShotAndYardLabel(ShotRecord record)
    {
        // When the ball ends in the cup the label is left untouched, so it keeps the blank text
        // from OnEnable or the text of a previous shot.
        if (record.GroundType == GroundType.Cup)
            return;

        var remain = Mathf.RoundToInt(record.RemainDistance.MeterToYard());
        shotAndYardLabel.text = string.Format(shotResultFormat, record.StrokeNumber, remain);
    }

    private void UpdatePlayPointGainLabel()
    {
        if (PlayPoint.PointGainRatio <= 100) {
            playPointGainImage.gameObject.SetActive(false);
            playPointGainLabel.gameObject.SetActive(false);
        } else {
            playPointGainImage.gameObject.SetActive(true);
            playPointGainLabel.gameObject.SetActive(true);
            // The ratio is held as a percentage, so 150 shows as 1.50; a ratio of 100 or less
            // hides both the image and the label.
            playPointGainLabel.text = string.Format("{0:F2}", PlayPoint.PointGainRatio / 100.0f);
        }
    }
    #endregion
    #region public method
    public void SetShotResult(ShotRecord record)
    {
        ShowShotAndYardLabel(record);

        UpdatePlayPointGainLabel();
    }
    #endregion
}
