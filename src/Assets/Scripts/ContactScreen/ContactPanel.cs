/*
 * Holds the contact form's labels and sprites and exposes setters that ContactHUD calls to fill in
 * texts, flag invalid fields and lock the submit button. Awake replaces every serialized reference
 * by looking up fixed child paths, so renaming any object on those paths makes Awake throw. A
 * field's validity is shown as a background tint: white when satisfied, the unsatisfy color
 * otherwise.
 */
using UnityEngine;

public class ContactPanel : MonoBehaviour
{
    [SerializeField]
    private UIScrollView contactDraggablePanel;
    [SerializeField]
    private UILabel userNameLabel;
    [SerializeField]
    private UILabel teamNameLabel;
    [SerializeField]
    private UILabel contactTypeLabel;
    [SerializeField]
    private UILabel contactTextLabel;
    [SerializeField]
    private UISprite contactTypeButtonBgSSpr;
    [SerializeField]
    private UISprite contactTypeButtonBgLSpr;
    [SerializeField]
    private UISprite contentTextBgSpr;

    [SerializeField]
    private UIButtonMessage submitButtonMsg;

    /// <summary>
    /// RGB of about (1, 0.51, 0.71) with full alpha, applied to a field's background when its value
    /// fails validation.
    /// </summary>
    private static readonly Color unsatisfy = new Color(1, 130 / 255f, 180 / 255f);

    private void Awake()
    {
        GameObject obj;
        // Each path must match the hierarchy character for character, including the double space
        // in "Contact Type  ButtonL" and the spelling "Massage".
        obj = this.transform.FindChild("Contact Draggable Panel").gameObject;
        contactDraggablePanel = obj.GetComponent<UIScrollView>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/User Name Root/User Name Label").gameObject;
        userNameLabel = obj.GetComponent<UILabel>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/Team Name Root/Team Name Label").gameObject;
        teamNameLabel = obj.GetComponent<UILabel>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/Contact Type Root/Contact Type Pull Down/Contact Type Button Main/Contact Type  ButtonL/Contact Type Massage Label").gameObject;
        contactTypeLabel = obj.GetComponent<UILabel>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/Contact Contents Root/Contact Contents Input/Submit Text Label").gameObject;
        contactTextLabel = obj.GetComponent<UILabel>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/Contact Type Root/Contact Type Pull Down/Contact Type Button Main/Contact Type ButtonS/Contact Type Button BgS").gameObject;
        contactTypeButtonBgSSpr = obj.GetComponent<UISprite>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/Contact Type Root/Contact Type Pull Down/Contact Type Button Main/Contact Type  ButtonL/Contact Type Button BgL").gameObject;
        contactTypeButtonBgLSpr = obj.GetComponent<UISprite>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/Contact Contents Root/Contact Contents Input/Text Background").gameObject;
        contentTextBgSpr = obj.GetComponent<UISprite>();
        obj = this.transform.FindChild("Contact Draggable Panel/Contact Draggable Panel Contents/Submit Button").gameObject;
        submitButtonMsg = obj.GetComponent<UIButtonMessage>();

        // Both backgrounds start untinted; only the two WithSatisfy setters change them
        // afterwards.
        contactTypeButtonBgLSpr.color = Color.white;
        contentTextBgSpr.color = Color.white;
    }

    /// <summary>
    /// Reads the text from the label under the input object, not from an input component.
    /// </summary>
    public string GetContentText()
    {
        return contactTextLabel.text;
    }

    public void SetPresetTexts(string userName, string teamName, string contactType, string contactText)
    {
        userNameLabel.text = userName;
        teamNameLabel.text = teamName;
        contactTypeLabel.text = contactType;
        contactTextLabel.text = contactText;
    }

    /// <summary>
    /// up is true while the popup list is open. The arrow sprite then becomes "Pull Down Button ob"
    /// and the scroll view is disabled so the form cannot be dragged under the list. false restores
    /// "Pull Down Button off" and scrolling.
    /// </summary>
    public void SetPullDownButtonDirection(bool up)
    {
        if (up == true)
        {
            contactTypeButtonBgSSpr.spriteName = "Pull Down Button ob";
            contactDraggablePanel.enabled = false;
        }
        else
        {
            contactTypeButtonBgSSpr.spriteName = "Pull Down Button off";
            contactDraggablePanel.enabled = true;
        }
    }

    public void SetContentTypeWithSatisfy(string contactType, bool satisfy)
    {
        contactTypeLabel.text = contactType;
        // The tint goes on the type button's large background, not on the small arrow button.
        if (satisfy == true)
        {
            contactTypeButtonBgLSpr.color = Color.white;
        }
        else
        {
            contactTypeButtonBgLSpr.color = unsatisfy;
        }
    }

    public void SetContentTextWithSatisfy(string contactText, bool satisfy)
    {
        contactTextLabel.text = contactText;
        // Same rule as SetContentTypeWithSatisfy, applied to the text input's background.
        if (satisfy == true)
        {
            contentTextBgSpr.color = Color.white;
        }
        else
        {
            contentTextBgSpr.color = unsatisfy;
        }
    }

    public void SetSubmitButtonActive(bool active)
    {
        // Disabling the UIButtonMessage component stops the submit button from sending its
        // message.
        submitButtonMsg.enabled = active;
    }
}
