/*
 * On Awake, spawns a gacha effect prefab chosen by the cost type of the draw data stored under
 * Gacha's shared key. Free draws get one effect; CP, ticket and box-ticket draws get another; any
 * other type only logs an error.
 */
using UnityEngine;

public class GachaPerformanceController : MonoBehaviour {
    void Awake() {
        var data = (GACHA_DRAW_TYPE_DATA)Eagle.SharedObjectManager.Get(Gacha.sharedKeyGachaDrawTypeData);

        if(data.cost_type == Solleren.Eagle.Network.GACHA_COST_TYPE.FREE)
        {
            Object.Instantiate(Resources.Load("UIs/GachaHUD/EP_gachaeffect01"));
        } else if(data.cost_type == Solleren.Eagle.Network.GACHA_COST_TYPE.CP ||
            data.cost_type == Solleren.Eagle.Network.GACHA_COST_TYPE.TICKET ||
            data.cost_type == Solleren.Eagle.Network.GACHA_COST_TYPE.BOX_TICKET) {
            Object.Instantiate(Resources.Load("UIs/GachaHUD/EP_gachaeffect03"));
        } else {
            Debug.LogError("[GACHA] Could not instantiate gacha with cost type " + data.cost_type);
        }
    }
}
