/*
 * Drapes this object's mesh over the terrain. Each vertex is cast straight down from height 1000
 * onto the named layer, moved to the hit point, then coloured by its height relative to this
 * object. HeightGridController and HeightGridNotifier trigger it with a "Deform" message.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class MeshHeightDeformer : MonoBehaviour { 
    const float RaycastDistance = 10000f;

    MeshFilter filter;

    [SerializeField] private string RaycastLayer= "Ground";
    [SerializeField] Color baseColor = Color.green;
    [SerializeField] Color lowestColor = Color.blue;
    [SerializeField] Color highestColor = Color.red;
    /// <summary>
    /// Heights within ±minThreshold keep baseColor. Beyond that, the colour blends toward the end
    /// colour by (|y| − minThreshold) / maxThreshold.
    /// </summary>
    [SerializeField] float minThreshold = 0.25f;
    [SerializeField] float maxThreshold = 1.0f;
    
    void Awake () {
        filter = GetComponent<MeshFilter>();
    }
    
    void Deform () {

        var mesh = filter.mesh;
        if (mesh != null) {
            var vertices = mesh.vertices;
            var colors = mesh.colors;
            for (int i = 0; i < vertices.Length; i++) {
                // Only each vertex's x and z are kept; y 1000 is set in local space before
                // converting to world space.
                var origin = transform.TransformPoint(new Vector3(vertices[i].x, 1000f, vertices[i].z));
                RaycastHit hit;
                int layerMask = 1 << LayerMask.NameToLayer(RaycastLayer);
                if (Physics.Raycast(origin, Vector3.down, out hit, RaycastDistance, layerMask)) {
                    if (hit.collider.name == "Cup") {
                        hit.point = new Vector3 (hit.point.x, GolfCourse.CupPosition.y, hit.point.z);
                    }
                    // Stored back in local space, so y is the height relative to this object.
                    vertices[i] = transform.InverseTransformPoint(hit.point);
                    var heightLength = Mathf.Abs(vertices[i].y) - minThreshold;
                    if (heightLength > 0) {
                        // With the defaults, y = −0.75 gives 0.75 − 0.25 = 0.5 and t = 0.5,
                        // halfway from green to blue. Lerp clamps t at 1, so from |y| of 1.25
                        // upward the full end colour is used.
                        float t = heightLength / maxThreshold;
                        var endColorComponent = vertices[i].y > 0 ? highestColor : lowestColor;
                        // for example: Gradation lowest-color to base-color if a height of vertices is a negative-number
                        colors[i] = new Color(
                            Mathf.Lerp(baseColor.r, endColorComponent.r, t),
                            Mathf.Lerp(baseColor.g, endColorComponent.g, t),
                            Mathf.Lerp(baseColor.b, endColorComponent.b, t),
                            1.0f);
                    }
                    else {
                        colors[i] = baseColor;
                    }
                }
                else {
                    // A miss flattens the vertex to this object's own height.
                    vertices[i].y = 0f;
                    colors[i] = baseColor;
                }
            }
            mesh.vertices = vertices;
            mesh.colors = colors;
            mesh.RecalculateBounds();
        }
    }
}
