/*
 * Loads exchange shop lineup rows. AddData reads one row per item, skips rows without a positive
 * code, and stores the cost, limit and amount values. ItemData resolves master_item_code through
 * MasterDataManager whenever it is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 交換ショップラインナップ
/// </summary>
[System.Serializable]
public class TRADE_SHOP_LINEUP_DATA : DATA
{
    public int item_type;                       //! アイテムタイプ
    public int master_item_code;            //! アイテムコード
    public int lineup_type;                      //! ラインナップタイプ
    public int lineup_order;                     //! ラインナップ順
    public int initial_skill_level;            //! 初期スキルレベル
    public int ep;                                   //! 交換するのに必要なエピックスター
    public int rare_ep;                            //! 交換するのに必要なレアエピックスター
    public int limit;                                 //! サーバ管理上の数量制限
    public int amount;                              //! 1つの交換で付与するアイテムの個数
    public string name;                          //! シェアムの表示名
    public string description;                    //! シェアムの説明文

    /// <summary>
    /// Not cached: each access looks the item up again by master_item_code.
    /// </summary>
    public ITEM_DATA ItemData
    {
        get
        {
            return MasterDataManager.Instance.GetItemData( master_item_code );
        }
    }
}

/// <summary>
/// 交換ショップのマスタデータ
/// </summary>
public class TradeShopLineupTable : TableBase<TradeShopLineupTable, TRADE_SHOP_LINEUP_DATA>
{
    // IL2CPPコード生成用にAOTに認識させるために InspectorとList/SortedListで使われているものと同じ総称型を作っておく.
    private void _unusedAOTHint()
    {
        SortedList<int, TRADE_SHOP_LINEUP_DATA> list1 = new SortedList<int, TRADE_SHOP_LINEUP_DATA>();
        list1.Clear();
    }
    protected override void AddData( FieldReader reader )
    {
        TRADE_SHOP_LINEUP_DATA data      = new TRADE_SHOP_LINEUP_DATA();

        data.code                     = reader.Read_int("code");
        // A row whose code is zero or negative is dropped before its other columns are read and is
        // never added. This lets blank trailing rows in the source end the usable data.
        if ( data.code <= 0)
        {
            return;
        }
        data.master_item_code  = reader.Read_int("master_item_code");
        data.lineup_type       = reader.Read_int("lineup_type");
        data.lineup_order      = reader.Read_int("lineup_order");
        data.initial_skill_level = reader.Read_int("initial_skill_level");
        data.ep                        = reader.Read_int("ep");
        data.rare_ep                 = reader.Read_int("rare_ep");
        data.limit                    = reader.Read_int("limit");
        data.name                  = reader.Get("name");
        data.description               = reader.Get("description");
        data.item_type = reader.Read_int("item_type");
        data.amount     = reader.Read_int("amount");

        this.Add( data );
    }
}
