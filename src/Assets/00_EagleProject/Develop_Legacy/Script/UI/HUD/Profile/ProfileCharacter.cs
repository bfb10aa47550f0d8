/*
 * Caches the AvatarTexture child in Awake and lets callers show or hide it, skipping SetActive
 * when its activeInHierarchy already matches the request.
 */
using Eagle.UI;
using UnityEngine;

public class ProfileCharacter : UIBehaviour
{
    /// <summary> パネル上に表示するオブジェクト </summary>
    private GameObject avatarTextureObj;

    private void Awake()
    {
        avatarTextureObj = transform.FindChild("AvatarTexture").gameObject;
    }

    /// <summary> 可視設定を切り替え </summary>
    /// <param name="visible"> 可視設定の切り替え。true:表示、false:非表示 </param>
    public void SetVisible(bool visible)
    {
        if (avatarTextureObj.activeInHierarchy == visible)
        {
            return;
        }

        avatarTextureObj.SetActive(visible);
    }
}
