/*
 * Shows five parameter values and their sum on NumberAnimation components found by child name in
 * Awake, which must run before SetMainParameter.
 */
using UnityEngine;

using Eagle.UI;

public class ProfileMainParameter : UIBehaviour
{
    private GameObject powerObj;
    [SerializeField]
    private NumberAnimation powerLabel;

    private GameObject controlObj;
    [SerializeField]
    private NumberAnimation controlLabel;

    private GameObject stabilityObj;
    [SerializeField]
    private NumberAnimation stabilityLabel;

    private GameObject skillObj;
    [SerializeField]
    private NumberAnimation skillLabel;

    private GameObject spinObj;
    [SerializeField]
    private NumberAnimation spinLabel;

    private GameObject totalObj;
    [SerializeField]
    private NumberAnimation totalLabel;

    private void Awake()
    {
        powerObj        = transform.FindChild("Power Label").gameObject;
        powerLabel      = powerObj.GetComponent<NumberAnimation>();
        controlObj      = transform.FindChild("Control Label").gameObject;
        controlLabel    = controlObj.GetComponent<NumberAnimation>();
        stabilityObj    = transform.FindChild("Stability Label").gameObject;
        stabilityLabel  = stabilityObj.GetComponent<NumberAnimation>();
        skillObj        = transform.FindChild("Skill Label").gameObject;
        skillLabel      = skillObj.GetComponent<NumberAnimation>();
        spinObj         = transform.FindChild("Spin Label").gameObject;
        spinLabel       = spinObj.GetComponent<NumberAnimation>();
        // Unlike the other five labels, the total label sits under Title Root, so its path
        // includes that parent.
        totalObj        = transform.FindChild("Title Root/Total Para Label").gameObject;
        totalLabel      = totalObj.GetComponent<NumberAnimation>();
    }

    /// <summary>
    /// The total is the plain int sum of the five inputs. For example, 10, 20, 30, 40 and 50 give
    /// "150". The sum is unchecked by default, so a sum above int.MaxValue wraps to a negative
    /// number. Each value is written through the text property as a string.
    /// </summary>
    public void SetMainParameter( int power, int control, int stability, int skill, int spin )
    {
        totalLabel.text     = ( power + control + stability + skill + spin ).ToString();
        powerLabel.text     = power.ToString();
        controlLabel.text   = control.ToString();
        stabilityLabel.text = stability.ToString();
        skillLabel.text     = skill.ToString();
        spinLabel.text      = spin.ToString();
    }
}
