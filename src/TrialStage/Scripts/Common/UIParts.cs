/*
 * Collects the colliders under this object once in Awake, so a single call can switch them all on
 * or off together.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIParts : MonoBehaviour
{
    private List<Collider> colliderList;

    void Awake()
    {
        colliderList = new List<Collider>();
        // The parameterless GetComponentsInChildren skips inactive children. Colliders added after
        // Awake are not in the list.
        foreach (Collider collider in GetComponentsInChildren<Collider>())
        {
            colliderList.Add(collider);
        }
    }

    public void SetEnableCollisionsInChildren(bool enabled)
    {
        foreach (Collider collider in this.colliderList)
        {
            collider.enabled = enabled;
        }
    }

}
