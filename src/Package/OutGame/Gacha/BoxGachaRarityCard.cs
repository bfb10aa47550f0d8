/*
 * Shows the contents and total counts for one rarity of a box gacha. It also toggles
 * gender-specific objects to match the current character.
 */
using System.Collections.Generic;
using UnityEngine;
using Eagle;
using Eagle.UI;

public class BoxGachaRarityCard : UIBehaviour {
    [SerializeField] private int rarity;

    [SerializeField] UILabel contentsLabel;
    [SerializeField] UILabel totalLabel;

    [SerializeField]
    private List<GameObject> maleObjects = new List<GameObject>();
    [SerializeField]
    private List<GameObject> femaleObjects = new List<GameObject>();

    [SerializeField]
    private string contentsFormat = "{0}";
    [SerializeField]
    private string totalFormat = "/{0}";
    

    public void Set(List<int> boxContents, List<int> boxTotal) {
        // Both lists are indexed by the rarity number, so each needs an entry at that index. The
        // contents label colour comes from GachaColor using both counts.
        this.contentsLabel.text = string.Format(contentsFormat, boxContents[this.rarity]);
        this.totalLabel.text = string.Format(totalFormat, boxTotal[this.rarity]);

        this.contentsLabel.color = GachaColor.Get(boxContents[this.rarity], boxTotal[this.rarity]);

        int gender = WebAPIManager.GetInstance().CharacterInfo.Gender;
        
        // Gender 1 shows the male objects and gender 2 the female ones. Any other value hides both
        // sets.
        foreach (var obj in this.maleObjects) {
            obj.SetActive(gender == 1);
        }

        foreach (var obj in this.femaleObjects) {
            obj.SetActive(gender == 2);
        }
    }
}
