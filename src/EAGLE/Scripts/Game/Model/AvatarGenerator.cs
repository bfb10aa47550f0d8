using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 骨だけのベースモデルに、装備の部位モデルを組み付けてアバターを作る
/// </summary>
public static class AvatarGenerator
{
    private static readonly string partsNodeName = "AvatarParts";

    public static void Generate(GameObject baseModel, List<AvatarParts> partsList)
    {
        // 前回の部位を外す
        Transform partsNode = baseModel.transform.FindChild(partsNodeName);
        if (partsNode != null)
        {
            partsNode.parent = null;
            Object.Destroy(partsNode.gameObject);
        }
        partsNode = new GameObject(partsNodeName).transform;
        partsNode.SetParentInitialize(baseModel.transform);

        foreach (var parts in partsList)
        {
            var partsObject = Object.Instantiate(parts.Prefab) as GameObject;
            partsObject.name = parts.Prefab.name;
            partsObject.transform.SetParentInitialize(partsNode);
            foreach (var skinnedMesh in partsObject.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                skinnedMesh.enabled = true;
            }
        }
    }
}
