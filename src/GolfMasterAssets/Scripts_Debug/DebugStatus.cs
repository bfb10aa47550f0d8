/*
 * Lists the memory used by all loaded textures, materials, meshes, animation clips and audio
 * clips, plus the Mono heap size and used size, in megabytes on a child label. Awake hides the
 * label and OnPress shows it only while the object is pressed. Update returns early while the
 * label is hidden; otherwise it rescans every asset type and rewrites the text each frame. Each
 * per-type getter delegates to one method that sums the profiler's runtime size over all objects
 * of that type.
 */
using UnityEngine;
using System;

public class DebugStatus : MonoBehaviour
{
    /// <summary>
    /// Child label found in Awake; its GameObject's active state decides whether Update does any
    /// work.
    /// </summary>
    private UILabel labelStatus;

    #region member method

    /// <summary>
    /// テクスチャメモリの総使用量を取得
    /// </summary>
    /// <returns>バイト数</returns>
    private int GetTotalTextureMemory()
    {
        return GetRuntimeMemorySizeOfType(typeof(Texture));
    }

    /// <summary>
    /// マテリアルメモリの総使用量を取得
    /// </summary>
    /// <returns>バイト数</returns>
    private int GetTotalMaterialMemory()
    {
        return GetRuntimeMemorySizeOfType(typeof(Material));
    }

    /// <summary>
    /// メッシュメモリの総使用量を取得
    /// </summary>
    /// <returns>バイト数</returns>
    private int GetTotalMeshMemory()
    {
        return GetRuntimeMemorySizeOfType(typeof(Mesh));
    }

    /// <summary>
    /// アニメーションメモリの総使用量を取得
    /// </summary>
    /// <returns>バイト数</returns>
    private int GetTotalAnimationMemory()
    {
        return GetRuntimeMemorySizeOfType(typeof(AnimationClip));
    }

    /// <summary>
    /// オーディオメモリの総使用量を取得
    /// </summary>
    /// <returns>バイト数</returns>
    private int GetTotalAudioMemory()
    {
        return GetRuntimeMemorySizeOfType(typeof(AudioClip));
    }

    /// <summary>
    /// アセットのタイプごとのメモリ総使用量を取得
    /// </summary>
    /// <param name="type">アセットタイプ</param>
    /// <returns>バイト数</returns>
    private int GetRuntimeMemorySizeOfType(Type type)
    {
        int totalSize = 0;

        // FindObjectsOfTypeAll also returns loaded assets and inactive objects, not only those in
        // the scene, so the total covers everything in memory of that type.
        UnityEngine.Object[] assetArray = Resources.FindObjectsOfTypeAll(type);
        foreach (UnityEngine.Object assetData in assetArray)
        {
            // The total is an int, so it can hold at most int.MaxValue bytes, about 2048 MB.
            totalSize += Profiler.GetRuntimeMemorySize(assetData);
        }

        return totalSize;
    }

    /// <summary>
    /// バイトをメガバイトに変換
    /// </summary>
    /// <param name="value">バイト数</param>
    /// <returns>変換したメガバイト数</returns>
    private float ByteToMegaByte(int value)
    {
        // Divides by 1024 twice, e.g. 5,242,880 bytes → 5.00.
        return ((value / 1024f) / 1024f);
    }

    #endregion

    #region unity event method

    private void Awake()
    {
        labelStatus = GetComponentInChildren<UILabel>();
        // Starts hidden so Update skips the full object scans until the first press.
        labelStatus.gameObject.SetActive(false);
    }

    // 1フレームごとに更新
    private void Update()
    {
        if (!labelStatus.gameObject.activeInHierarchy)
        {
            return;
        }

        // Each line runs a full scan of its asset type, so the five scans repeat every frame while
        // the label is visible.
        labelStatus.text = "TextureMemory: " + ByteToMegaByte(GetTotalTextureMemory()).ToString("F2");
        labelStatus.text += "\nMaterialMemory: " + ByteToMegaByte(GetTotalMaterialMemory()).ToString("F2");
        labelStatus.text += "\nMeshMemory: " + ByteToMegaByte(GetTotalMeshMemory()).ToString("F2");
        labelStatus.text += "\nAnimationMemory: " + ByteToMegaByte(GetTotalAnimationMemory()).ToString("F2");
        labelStatus.text += "\nAudioMemory: " + ByteToMegaByte(GetTotalAudioMemory()).ToString("F2");
        // The profiler values are narrowed to int before conversion.
        labelStatus.text += "\nMonoHeap: " + ByteToMegaByte((int)Profiler.GetMonoHeapSize()).ToString("F2");
        labelStatus.text += "\nMonoUsed: " + ByteToMegaByte((int)Profiler.GetMonoUsedSize()).ToString("F2");
        labelStatus.text += "\n";
    }

    /// <summary>
    /// ボタンが押された
    /// </summary>
    private void OnPress(bool isDown)
    {
        // NGUI calls this with true on press and false on release, so the list is visible only
        // while held.
        labelStatus.gameObject.SetActive(isDown);
    }

    #endregion
}
