/*
 * Holds one page of eight item cards, created once in Awake and then reused by toggling their
 * active state instead of instantiating more. AddItemCard fills the first inactive card and
 * returns false when all eight are in use, which LockerSelectableItemCardTable uses to move on to
 * another page. RemoveAllItemCard only deactivates cards. In Start, if a tutorial state machine
 * exists, the first card and its button are published to it by variable name.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class LockerSelectableItemCardRoot : MonoBehaviour
{
    const int maxCardCount = 8;

    [SerializeField]
    GameObject itemCardPrefab;

    List<SelectableItemCard> itemCards;

    GameObject itemCard1ButtonParent;
    GameObject itemCard1Button;

    //==================================================================
    // Functions.
    //==================================================================
    void Awake()
    {
        itemCards = new List<SelectableItemCard> ();

        for (int i = 0; i < maxCardCount; ++i)
        {
            var obj = NGUITools.AddChild(this.gameObject, itemCardPrefab);
            obj.GetComponent<EnableInCamera>().minX = 0.0f;

            itemCards.Add(obj.GetComponent<SelectableItemCard>());

            // Cards start inactive, because AddItemCard treats an inactive card as free.
            obj.SetActive(false);
        }
    }

    void Start()
    {
        if (TutorialManager.Instance.Fsm != null)
        {
            SetFsmVariables();
        }
    }

    void SetFsmVariables()
    {
        var vars = TutorialManager.Instance.Fsm.FsmVariables;

        // Relies on Awake having filled itemCards, so index 0 exists when Start runs.
        itemCards[0].gameObject.GetComponent<EnableInCamera>().ForceActive();
        vars.GetFsmGameObject("itemCard1ButtonParent").Value = itemCards[0].gameObject;
        vars.GetFsmGameObject("itemCard1Button").Value = itemCards[0].CardButton;
    }

    public void RemoveAllItemCard()
    {
        foreach (var itemCard in itemCards)
        {
            itemCard.gameObject.SetActive(false);
        }
    }

    public bool AddItemCard(CharacterItemInfo item)
    {
        foreach (var itemCard in itemCards)
        {
            // activeInHierarchy is also false for every card while this page is inactive, so the
            // table activates a page before adding to it.
            if (itemCard.gameObject.activeInHierarchy == false)
            {
                itemCard.gameObject.SetActive(true);

                // A null item still takes a slot: the card is activated without new content.
                if (item != null)
                {
                    itemCard.SetSelectableItemCard(item);
                }

                return true;
            }
        }

        return false;
    }
}
