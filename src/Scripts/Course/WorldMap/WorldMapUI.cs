/*
 * When the map wakes, sets its note sprite to the single-play label, or to the versus label in any
 * other mode.
 */
using UnityEngine;

public class WorldMapUI : MonoBehaviour 
{
    [SerializeField]
    private UISprite note;
        
    void Awake()
    {
        note.spriteName = Eagle.GameMode.IsSinglePlay ? singlePlaySpriteName : battlePlaySpriteName;
    }

    private readonly string singlePlaySpriteName = "Singlemode Label";
    private readonly string battlePlaySpriteName = "VSmode Label";
}
