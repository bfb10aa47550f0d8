/*
 * Keeps at most one CP info panel alive, created from a resource prefab. ShowPanel returns at once
 * while an instance exists, and HidePanel clears the reference so the next ShowPanel creates a new
 * one.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

public static class CpInfoHUDManager
{
    static GameObject contactHUDObject;

    public static void ShowPanel()
    {
        if (contactHUDObject != null) return;

        var asset = Resources.Load("UIs/CpInfo/Cp Info") as GameObject;
        contactHUDObject = Object.Instantiate(asset) as GameObject;

        var camera2din = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));
        var base2din = camera2din.gameObject;
        // Placed under the 2D UI camera at unit scale with the same offset used by the contact
        // panel.
        if (base2din != null)
        {
            contactHUDObject.transform.parent = base2din.transform;
            contactHUDObject.transform.localScale = Vector3.one;
            contactHUDObject.transform.localPosition = new Vector3(-0.5f, 0.5f, -300f);
        }
        else
        {
            Debug.LogError("UI Root(2D)/Camera not found!!!");
        }
    }

    public static void HidePanel()
    {
        if (contactHUDObject != null)
        {
            Object.Destroy(contactHUDObject);
        }
        contactHUDObject = null;
    }

}
