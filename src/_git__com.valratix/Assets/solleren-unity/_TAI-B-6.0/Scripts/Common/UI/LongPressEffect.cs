/*
 * On Awake, replays every tweener found under this object from its start and activates each direct
 * child.
 */
using UnityEngine;
using System.Collections.Generic;

//ボタン長押しのテスト

public class LongPressEffect : MonoBehaviour
{
    List<GameObject> children;
    List<UITweener> tweeners;

    void Awake()
    {
        // Without includeInactive, tweeners on inactive objects are not collected.
        tweeners = new List<UITweener>(GetComponentsInChildren<UITweener>());
        children = new List<GameObject>();

        foreach (Transform trans in transform)
            children.Add(trans.gameObject);

        Show();
    }

    void Show()
    {
        tweeners.ForEach(t =>
        {
            t.ResetToBeginning();
            t.Play(true);
        });

        children.ForEach(c =>
        {
            c.SetActive(true);
        });

    }
}
