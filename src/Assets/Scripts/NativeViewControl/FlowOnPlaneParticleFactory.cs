/*
 * Spawns one Flow particle per edge of a GridMeshObject's grid and keeps each particle's path on
 * its edge as the mesh changes. Vertical edges join row i to row i+1, and horizontal edges join
 * column j to j+1. UpdateParticlesMovingRange reads the mesh's current vertices, converts them to
 * world space and orders each edge from higher to lower end, so particles flow downhill.
 * ShowParticles creates or clears the set, and EnableParticles toggles each particle's Flow
 * component without destroying it. Particles are parented to this transform, which
 * DestroyParticles relies on.
 */
using UnityEngine;

public class FlowOnPlaneParticleFactory : MonoBehaviour {
    [SerializeField] GameObject particlePrefab;
    [SerializeField] GridMeshObject plane;
    /// <summary>
    /// verticalFlows is sized [GridRow−1, GridColumn] and horizontalFlows [GridRow, GridColumn−1].
    /// Both are null when no particles exist.
    /// </summary>
    Flow[,] verticalFlows;
    Flow[,] horizontalFlows;
    [HideInInspector, SerializeField] bool enableParticles = true;

    [ExposeProperty]
    public bool EnableParticles {
        get { return enableParticles; }
        set { 
            // Stored before the loops, so particles created later by CreateParticle also pick up
            // the value.
            enableParticles = value;

            if (verticalFlows != null) {
                foreach (var flow in verticalFlows) {
                    flow.enabled = enableParticles;
                }
            }
            if (horizontalFlows != null) {
                foreach (var flow in horizontalFlows) {
                    flow.enabled = enableParticles;
                }
            }
        }
    }

    public void ShowParticles(bool value) {
        if (value) {
            CreateParticles();
        } else {
            DestroyParticles();
        }
    }

    bool IsParticlesExist() {
        return verticalFlows != null || horizontalFlows != null;
    }

    void Awake() {
        // Falls back to a GridMeshObject on the same object when none is assigned.
        if (plane == null) {
            plane = GetComponent<GridMeshObject>();
        }
    }

    Flow CreateParticle() {
        var go = Instantiate(particlePrefab) as GameObject;
        // Parented here so DestroyParticles finds it among this transform's children.
        go.transform.parent = transform;

        var flow = go.GetComponent<Flow>();
        flow.enabled = enableParticles;
        return flow;
    }

    void CreateParticles() {
        // Clears any previous set first so repeated calls do not stack particles. A 6×6 grid gets
        // 5×6 + 6×5 = 60 particles.
        DestroyParticles();

        verticalFlows = new Flow[plane.GridRow - 1, plane.GridColumn];
        horizontalFlows = new Flow[plane.GridRow, plane.GridColumn - 1];

        for (int i = 0; i < plane.GridRow-1; i++) {
            for (int j = 0; j < plane.GridColumn; j++) {
                verticalFlows[i, j] = CreateParticle();
            }
        }
        
        for (int i = 0; i < plane.GridRow; i++) {
            for (int j = 0; j < plane.GridColumn-1; j++) {
                horizontalFlows[i, j] = CreateParticle();
            }
        }
    }
    
    void DestroyParticles() {
        // Destroys every child of this transform, including any not made by CreateParticle.
        for (int i = 0; i < transform.childCount; i++) {
            Transform child = transform.GetChild(i);
            DestroyObject(child.gameObject);
        }
        verticalFlows = horizontalFlows = null;
    }
    
    void UpdateParticlesMovingRange() {
        // Does nothing until CreateParticles has run.
        if (!IsParticlesExist()) return;
        
        var vertices = plane.Filter.sharedMesh.vertices;
        for (int i = 0; i < plane.GridRow-1; i++) {
            for (int j = 0; j < plane.GridColumn; j++) {
                // Vertices are row-major, so vertex (i, j) is at i×GridColumn + j. With 6 columns,
                // vertical edge (1, 2) joins vertex 8 to vertex 14.
                var start = plane.transform.TransformPoint(vertices[i*plane.GridColumn + j]);
                var end = plane.transform.TransformPoint(vertices[(i+1)*plane.GridColumn + j]);

                // The higher end becomes the start, so the particle moves downhill. The setters
                // skip values that have not changed.
                if (start.y < end.y) Swap(ref start, ref end);

                verticalFlows[i,j].StartPosition = start;
                verticalFlows[i,j].EndPosition = end;
            }
        }

        for (int i = 0; i < plane.GridRow; i++) {
            for (int j = 0; j < plane.GridColumn-1; j++) {
                var start = plane.transform.TransformPoint(vertices[i*plane.GridColumn + j]);
                // With 6 columns, horizontal edge (1, 2) joins vertex 8 to vertex 9.
                var end = plane.transform.TransformPoint(vertices[i*plane.GridColumn + j+1]);

                if (start.y < end.y) Swap(ref start, ref end);

                horizontalFlows[i,j].StartPosition = start;
                horizontalFlows[i,j].EndPosition = end;
            }
        }
    }

    void Swap(ref Vector3 a, ref Vector3 b) {
        Vector3 tmp = a;
        a = b;
        b = tmp;
    }
}
