using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// 合成シーンの開始時に所持アイテムを読み込み、合成画面に渡す
/// </summary>
public class Composition2ItemLoader : MonoBehaviour
{
    private void Start()
    {
        CharacterItemInfo.LoadItems(items =>
        {
            Composition2HUD hud = FindObjectOfType<Composition2HUD>();
            if (hud != null)
            {
                hud.SetCharacterItemInfo(items);
            }
        });
    }
}
