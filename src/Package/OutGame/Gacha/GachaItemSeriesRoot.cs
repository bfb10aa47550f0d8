using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle.UI;

/// <summary>
/// 献上箱ガチャのレアリティ毎のラインナップ。カード毎に箱の残り数を出す
/// </summary>
public class GachaItemSeriesRoot : UIBehaviour {
    [SerializeField] private int rarity;
    [SerializeField] private GameObject cardPrefab;
    [SerializeField] private UITable table;

    private List<GachaItemCard> cards = new List<GachaItemCard>();

    public int Rarity { get { return rarity; } }

    /// <summary> boxContentLineups: 箱に残っているラインナップのコード(1つ1個) </summary>
    public void Load(GACHA_DATA gacha, List<int> boxContentLineups) {
        foreach (var lineup in GachaLineupTable.Lineups(gacha).Where(l => l.Item.rarity == rarity)) {
            var card = LoadChildUIFromPrefab(table.transform, cardPrefab).GetComponent<GachaItemCard>();
            card.Load(lineup);
            card.SetRemainNum(boxContentLineups.Count(code => code == lineup.code));
            cards.Add(card);
        }
    }

    public void TableReposition() {
        table.Reposition();
    }

    public void OnResetGacha() {
        cards.ForEach(card => card.SetRemainNum(card.Lineup.amount));
    }
}
