/*
 * Confirmation view for a combine step: it activates or deactivates its own GameObject, fills two
 * panels with the base and material items, and toggles the combine button. Both panels are filled
 * through SetBaseItem, and ClearAll passes null to each of them.
 */
using UnityEngine;

public class EnchantCombinedConfirmationRoot : MonoBehaviour
{
    [SerializeField]
    Composition2BasePanel basePanel; 

    [SerializeField]
    Composition2BasePanel materialPanel;

    [SerializeField]
    GameObject combinedButton;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetBaseItem(CompositionItem info)
    {
        basePanel.SetBaseItem(info);
    }

    public void SetMaterialItem(CompositionItem info)
    {
        materialPanel.SetBaseItem(info);
    }

    public void ClearAll()
    {
        basePanel  .SetBaseItem(null);
        materialPanel.SetBaseItem(null);
    }

    public void SetCombinedButtonVisible(bool value)
    {
        combinedButton.SetActive(value);
    }
}
