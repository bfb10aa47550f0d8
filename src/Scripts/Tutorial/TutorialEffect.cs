/*
 * Places a tutorial effect panel and its cover panel in a sorting layer and depth taken from the
 * first UIPanel found from this object's parent upward. Start does this once, first finding that
 * panel and then passing the layer through AdjustLayer and AboveLayer. ImitateTargetBoxCollider
 * copies a target's box collider onto the effect panel so both have the same touch area.
 */
using UnityEngine;
using System.Linq;

public class TutorialEffect : MonoBehaviour
{
    [SerializeField]
    private UIPanel effectPanel;

    [SerializeField]
    public UIPanel coverPanel;

    private UIPanel parentPanel;

    private int EffectDepthInLayer = 1;

    void Start ()
    {
        parentPanel = gameObject.transform.parent.GetComponentInParent<UIPanel>();
        SetupSortingLayerAndDepth();
	}

    private void SetupSortingLayerAndDepth()
    {
        if (effectPanel == null || parentPanel == null)
        {
            return;
        }

        string layerName = parentPanel.sortingLayerName;
        if (string.IsNullOrEmpty(layerName))
        {
            layerName = "Tutorial";
        }

        AdjustLayer(ref layerName);
        AboveLayer(ref layerName);

        // Both panels take the layer's base depth plus the last two digits of the parent's depth,
        // and the effect gets one more. If the base were 1000 and the parent depth 2315, the cover
        // would get 1015 and the effect 1016.
        effectPanel.depth = DepthDictionary.depthMap[layerName] + parentPanel.depth % 100 + EffectDepthInLayer;
        effectPanel.sortingLayerName = layerName;

        coverPanel.depth = DepthDictionary.depthMap[layerName] + parentPanel.depth % 100;
    }

    private void AdjustLayer(ref string layerName)
    {
        // If the layer sits below the parent, this switches to the first map entry whose depth is
        // greater than the parent's, in the map's enumeration order. If no entry qualifies, the
        // default pair's null key becomes the layer name.
        if (DepthDictionary.depthMap[layerName] < parentPanel.depth)
        {
            var tailLayer = DepthDictionary.depthMap.FirstOrDefault(pair =>
            {
                return pair.Value > parentPanel.depth;
            });
            layerName = tailLayer.Key;
        }
    }

    private void AboveLayer(ref string layerName)
    {
        string tutorialLayer = "Tutorial";
        var DepthIndex = DepthDictionary.depthMap;
        // This runs after AdjustLayer, so whatever layer that step picked is raised to Tutorial
        // when its base depth is lower.
        if (DepthIndex[layerName] < DepthIndex[tutorialLayer])
        {
            layerName = tutorialLayer;
        }
    }

    public void ImitateTargetBoxCollider(GameObject go)
    {
        BoxCollider col = go.GetComponent<BoxCollider>();
        if (col == null)
        {
            return;
        }

        BoxCollider effectCol = effectPanel.GetComponent<BoxCollider>();
        if (effectCol == null)
        {
            return;
        }

        effectCol.center = col.center;
        effectCol.size = col.size;
    }
}
