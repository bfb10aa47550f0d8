/*
 * Lights the dot at index no and turns every other dot off. A no outside the list leaves all dots
 * off.
 */
using System.Collections.Generic;
using UnityEngine;
using Eagle;
using Eagle.UI;

public class Dots : UIBehaviour {
    [SerializeField]
    private List<UISprite> dots = new List<UISprite>();

    [SerializeField]
    private string onSpriteName = "Dot on";
    [SerializeField]
    private string offSpriteName = "Dot off";

    public void Set(int no) {
        for (int i = 0; i < this.dots.Count; i++) {
            this.dots[i].spriteName = (i == no)? this.onSpriteName : this.offSpriteName;
        }
    }
}
