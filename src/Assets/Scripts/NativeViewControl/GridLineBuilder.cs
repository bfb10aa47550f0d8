/*
 * Builds a wireframe grid as a line mesh. It lays gridRow × gridColumn vertices on the XZ plane at
 * spacing sideLength, centred on the origin plus centerOffset, and joins each row and column
 * neighbour with a segment. Vertex (i, j) is stored at i×gridColumn + j.
 */
using System;
using UnityEngine;

public class GridLineBuilder : GridMeshObject {
    [ContextMenu("Build")]
    public override void Build() {
        // Both dimensions must be at least 2, or there would be no segments.
        if (gridRow <= 1) throw new Exception("Error: row length must greater than 1");
        if (gridColumn <= 1) throw new Exception("Error: column length must greater than 1");

        int vertexCount = gridRow * gridColumn;
        vertices = new Vector3[vertexCount];
        colors = new Color[vertexCount];

        // Half the total width, so column 0 sits at +offsetX and the last column at −offsetX. For
        // example, 6 columns at side 2 give offsetX 5 and x running from 5 down to −5.
        var offsetX = (gridColumn - 1) * (sideLength * 0.5f) + centerOffset.x;
        var offsetZ = (gridRow - 1) * (sideLength * 0.5f) + centerOffset.z;

        for (int i = 0; i < gridRow; i++) {
            for (int j = 0; j < gridColumn; j++) {
                int id = i * gridColumn + j;
                vertices[id] = new Vector3(offsetX-j*sideLength, 0, offsetZ-i*sideLength);
                colors[id] = baseColor;
            }
        }

        // For example, 6×6 gives 6×5 + 6×5 = 60 segments and 120 indices.
        int elementNum = gridRow * (gridColumn-1) + gridColumn * (gridRow-1);
        indices = new int[elementNum * 2];

        int index = 0;
        for (int i = 0; i < gridRow; i++) {
            for (int j = 0; j < gridColumn-1; j++) {
                // Row segments join each vertex to its right neighbour.
                indices[index] = i*gridColumn + j;
                indices[index+1] = indices[index]+1;
                index += 2;
            }
        }

        for (int i = 0; i < gridColumn; i++) {
            for (int j = 0; j < gridRow-1; j++) {
                // Column segments join each vertex to the one in the next row, gridColumn indices
                // further on.
                indices[index] = j*gridColumn + i;
                indices[index+1] = indices[index]+gridColumn;
                index += 2;
            }
        }

        // Filter is set in GridMeshObject.Awake, so Build must run after it.
        var mesh = Filter.mesh;
        mesh.Clear();
        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.SetIndices(indices, MeshTopology.Lines,0);
        mesh.RecalculateBounds();
    }
}
