using Solleren.Eagle.Network;
using UnityEngine;

/// <summary>
/// アバターの部位（装備とそのモデルのプレハブ）
/// </summary>
public class AvatarParts
{
    public EquipmentPartsInfo Equipment { get; private set; }
    public GameObject Prefab { get; private set; }

    public AvatarParts(EquipmentPartsInfo equipment, GameObject prefab)
    {
        Equipment = equipment;
        Prefab = prefab;
    }
}
