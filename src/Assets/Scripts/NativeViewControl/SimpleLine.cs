/*
 * Draws one line segment with a two-vertex line mesh on this object's MeshFilter. The mesh is
 * built in Awake, and UpdateLine moves its ends.
 */
using UnityEngine;

public class SimpleLine : MonoBehaviour {
    MeshFilter filter;

    [SerializeField] Color color = Color.white;

    void Awake() {
        filter = this.gameObject.GetComponent<MeshFilter>();
        SetupLine();
    }

    void SetupLine() {
        var mesh = new Mesh();
        mesh.vertices = new[] { Vector3.zero, Vector3.zero };
        // Both ends share color, so the line has a single colour.
        mesh.colors = new[] { color, color };
        mesh.SetIndices(new[] { 0, 1 }, MeshTopology.Lines, 0);

        filter.mesh = mesh;
    }

    public void UpdateLine(Vector3 from, Vector3 to) {
        // The points become mesh vertices, so they are in this object's local space.
        var mesh = filter.mesh;
        var vertices = mesh.vertices;
        vertices[0] = from;
        vertices[1] = to;
        mesh.vertices = vertices;
        // Bounds are recalculated so the line is not culled after it moves.
        mesh.RecalculateBounds();
    }
}
