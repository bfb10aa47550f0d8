/*
 * Cycles a UISprite through five stat icons in shuffled order, changing every 0.1 seconds while
 * playing, then can settle on a chosen icon. StartAnimation builds a fresh shuffled order and
 * starts the coroutine. StopAnimation only clears the flag, so the loop exits after its current
 * wait and then applies LastIndex if one is set.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UISprite))]
public class RandomIcon : MonoBehaviour
{
    
    private string[] spriteNames = new string[] 
    {
        "Icon skill big",
        "Icon power big",
        "Icon controle big",
        "Icon spin big",
        "Icon stability big",
    };

    UISprite sprite;

    int [] indexArray;
    int index;

    //状態ヘルパー
    bool isPlaying;

    System.Collections.IEnumerator updateIcons;
    
    void Start()
    {
        sprite = GetComponent<UISprite>();
    }

    /// <summary>
    /// 一番最後に表示するアイコンの番号
    /// </summary>
    public int? LastIndex { get; set; }

    void OnDestroy()
    {
        if (updateIcons != null) StopCoroutine(updateIcons);
        StopAnimation();
    }

    public void StartAnimation()
    {
        index = 0;
        indexArray = this.GetShuffleIntArray(spriteNames.Length);
        isPlaying = true;
        StartCoroutine(updateIcons = this.UpdateIcons());
    }

    public void StopAnimation()
    {
        isPlaying = false;
    }

    IEnumerator UpdateIcons()
    {
        while (isPlaying)
        {
            // index keeps growing and the modulo wraps it; for example, the sixth tick (index 5)
            // reads indexArray[0] again.
            var nextIndex = indexArray[index++%spriteNames.Length];
            sprite.spriteName = spriteNames[nextIndex];
            yield return new WaitForSeconds(0.1f);
        }

        // LastIndex must be 0 to 4 to index spriteNames; when it is null, the last shuffled icon
        // stays.
        if (LastIndex != null) sprite.spriteName = spriteNames[LastIndex.Value];

        yield return null;
    }

    /// <summary>
    /// 指定した番号をシャッフルして返します。/配列要素数を指定してください
    /// </summary>
    /// <param name="size"></param>
    /// <returns></returns> 
    int[] GetShuffleIntArray(int size )
    {
        int[] array = new int[size];

        for (int j = 0; j < size; j++)
        {
            array[j] = j;
        }

        // Each position is swapped with a random position anywhere in the array, so the result is
        // always some order of 0 to size-1.
        for (int j = 0; j < size; j++)
        {
            int temp = array[j];
            int index = UnityEngine.Random.Range(0, size);
            array[j] = array[index];
            array[index] = temp;
        }

        return array;
    }
}
