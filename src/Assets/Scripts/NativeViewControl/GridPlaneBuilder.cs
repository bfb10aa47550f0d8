/*
 * Builds a flat, triangulated grid of gridRow × gridColumn vertices on the plane chosen by axis,
 * centred on the origin plus centerOffset, with per-vertex UVs, normals and baseColor. Vertex i
 * lies at row i / gridColumn and column i % gridColumn, and each cell becomes two triangles.
 */
using UnityEngine;

public partial class GridPlaneBuilder : GridMeshObject {
    public enum PlaneAxis {
        XY, XZ, YZ
    }
    [SerializeField] PlaneAxis axis = PlaneAxis.XZ;
    
    Vector2[] uvs;

    [ContextMenu("Build")]
    public override void Build() {
        int vertexCount = gridRow * gridColumn;
        // Each cell takes two triangles of three indices, so a 6×6 grid has 25 cells and 150
        // indices.
        int indexCount = (gridRow-1) * (gridColumn-1) * 2 * 3;

        vertices = new Vector3[vertexCount];
        uvs = new Vector2[vertexCount];
        normals = new Vector3[vertexCount];
        colors = new Color[vertexCount];
        indices = new int[indexCount];

        for (int i = 0; i < vertexCount; i++) {
            switch (axis) {
                case PlaneAxis.XY:
                    // The two values centre the grid. Column 0 is at +(gridColumn−1)×sideLength/2
                    // and each column steps down by sideLength, so 6 columns at side 2 give 5, 3,
                    // 1, −1, −3, −5. Rows work the same way.
                    SetVertexXY(ref vertices[i],
                        (gridColumn - 1) * sideLength / 2f - i % gridColumn * sideLength,
                        (gridRow - 1) * sideLength / 2f - i / gridColumn * sideLength);
                    break;
                case PlaneAxis.XZ:
                    SetVertexXZ(ref vertices[i],
                        (gridColumn - 1) * sideLength / 2f - i % gridColumn * sideLength,
                        (gridRow - 1) * sideLength / 2f - i / gridColumn * sideLength);
                    break;
                case PlaneAxis.YZ:
                    SetVertexYZ(ref vertices[i],
                        (gridColumn - 1) * sideLength / 2f - i % gridColumn * sideLength,
                        (gridRow - 1) * sideLength / 2f - i / gridColumn * sideLength);
                    break;
            }
            vertices[i] += centerOffset;
            // UVs count whole cells, so u runs from 0 to gridColumn−1 rather than 0 to 1.
            uvs[i] = new Vector2(i % gridColumn, i / gridColumn);
            // Normals point along +Y for every axis choice.
            normals[i] = new Vector3(0f, 1f, 0f);
            colors[i] = baseColor;
        }

        int id = 0;
        for (int i = 0; i < (gridRow - 1) * (gridColumn - 1); i++) {
            // Maps cell i to its corner vertex. With 6 columns, cell 7 is at cell row 1, column 2,
            // giving vertex 2 + 1×6 = 8.
            int v0 = i % (gridColumn - 1) + i / (gridColumn - 1) * gridColumn;

            // The first triangle is v0, the next-row vertex, then its neighbour; the second is v0,
            // that neighbour, then v0+1.
            indices[id]   = v0;
            indices[id+1] = v0 + gridColumn;
            indices[id+2] = v0 + gridColumn + 1;
            indices[id+3] = v0;
            indices[id+4] = v0 + gridColumn + 1;
            indices[id+5] = v0+ 1;
            id += 6;
        }

        var mesh = Filter.mesh;
        mesh.Clear();
        mesh.vertices = vertices;
        mesh.uv = uvs;
        mesh.normals = normals;
        mesh.colors = colors;
        mesh.triangles = indices;
        mesh.RecalculateBounds();
    }
}
