/*
 * Each frame, drops this object onto the surface below it by casting a ray straight down from
 * height 1000 at its current x and z, against the layer named by RaycastLayer.
 */
using UnityEngine;

public class AdjustHeight : MonoBehaviour {
    [SerializeField] const float RaycastDistance = 10000f;
    [SerializeField] string RaycastLayer= "Ground";
    
    // Update is called once per frame
    void Update () {
        var pos = RaycastToGround(new Vector3(this.transform.position.x, 1000f, this.transform.position.z), Vector3.down);
        this.transform.position = pos;
    }

    /// <summary>
    /// Returns the first hit within RaycastDistance on that one layer. If nothing is hit it returns
    /// the current position, so the object stays where it is.
    /// </summary>
    Vector3 RaycastToGround(Vector3 origin, Vector3 direction){
        var ray = new Ray(origin, direction.normalized);
        RaycastHit hit;
        int layerMask = 1 << LayerMask.NameToLayer(RaycastLayer);
        if(Physics.Raycast(ray, out hit, RaycastDistance, layerMask)){
            return hit.point;
        }

        return transform.position;
    }
}
