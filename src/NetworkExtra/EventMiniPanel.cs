/*
 * Holds the event point labels and completion stamp that ReplayHoleSetSelectHUD fills in.
 */
using Eagle.UI;

public class EventMiniPanel : UIBehaviour
{
    public UILabel EventCurrentPointLabel;
    public UILabel EventCompletePointLabel;
    public UnityEngine.GameObject EventCompleteStamp;
}
