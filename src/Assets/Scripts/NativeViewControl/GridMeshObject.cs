/*
 * Base component for grid meshes. It holds the grid size, spacing, offset and colour, and in Awake
 * it puts a new Mesh on the required MeshFilter and calls the overridable Build, which subclasses
 * use to fill it. The parameterised Build overwrites every setting before rebuilding.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class GridMeshObject : MonoBehaviour {
    [SerializeField] protected Vector3 centerOffset;
    [SerializeField] protected int gridRow = 6;
    [SerializeField] protected int gridColumn = 6;
    [SerializeField] protected float sideLength = 2.0f;
    [SerializeField] protected Color baseColor = Color.white;

    public int GridRow {
        get { return gridRow; }
    }
    
    public int GridColumn {
        get { return gridColumn; }
    }

    public float SideLength {
        get { return sideLength; }
    }

    public int VertexCount {
        get { return GridRow * GridColumn; }
    }

    /// <summary>
    /// Assigned only in Awake, so it is null before that.
    /// </summary>
    public MeshFilter Filter { get; protected set; }

    protected Vector3[] vertices;
    protected Vector3[] normals;
    protected Color[] colors;
    protected int[] indices;

    protected virtual void Awake() {
        Filter = GetComponent<MeshFilter>();
        // Each instance gets its own Mesh, so rebuilding never changes a shared asset.
        Filter.mesh = new Mesh();

        Build();
    }

    public virtual void Build(int row, int column, float length, Vector3 offset, Color color) {
        gridRow = row;
        gridColumn = column;
        sideLength = length;
        centerOffset = offset;
        baseColor = color;
        Build();
    }

    /// <summary>
    /// Empty here; subclasses supply the geometry.
    /// </summary>
    public virtual void Build() {
    }
}
