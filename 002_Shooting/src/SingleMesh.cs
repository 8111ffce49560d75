/*
 * Builds a flat square grid mesh on the XZ plane inside a new GameObject named "cell", either at
 * Start or from the component's context menu. SetVertivesUV fills a (segment+1)² vertex grid with
 * matching UVs. SetTriangles must run after it because it indexes that grid row by row. CreateMesh
 * then assigns the arrays and the material.
 */
using UnityEngine;

public class SingleMesh : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        CreateMesh();
    }

    Vector3[] vertices;
    Vector2[] uv;
    int[] triangles;
    public int size = 1;
    public int segment = 5;
    public Material mat;
    [ContextMenu("Create Mesh")]
    void CreateMesh()
    {
        GameObject mesh1 = new GameObject();
        mesh1.name = "cell";
        Mesh mesh = new Mesh();
        mesh.Clear();
        SetVertivesUV();
        SetTriangles();
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        mesh1.AddComponent<MeshFilter>().mesh = mesh;
        mesh1.AddComponent<MeshRenderer>();
        mesh1.GetComponent<MeshRenderer>().material = mat;
    }
    void SetVertivesUV()
    {
        // With segment 5 there are 6 × 6 = 36 vertices, stored row by row along x and then
        // stepping in z.
        vertices = new Vector3[(segment + 1) * (segment + 1)];
        uv = new Vector2[vertices.Length];
        int i = 0;
        // The cell edge is size / segment. Size 1 with segment 5 gives 0.2, so vertices run from 0
        // to 1 in steps of 0.2, while the UVs always run from 0 to 1.
        float singsize = size * 1.0f / segment;
        for (int z = 0; z < segment + 1; z++)
        {
            for (int x = 0; x < segment + 1; x++)
            {
                vertices[i] = new Vector3(x * singsize, 0, z * singsize);
                uv[i] = new Vector2((float)x / segment, (float)z / segment);
                i++;
            }
        }
    }
    void SetTriangles()
    {
        // Each cell takes six indices for its two triangles, so 5 × 5 cells need 150.
        triangles = new int[segment * segment * 6];

        int idx = 0;
        for (int cols = 0; cols < segment; cols++)
        {
            for (int rows = 0; rows < segment; rows++)
            {
                int v = segment + 1;  //一行的顶点数
                // start is the cell's corner vertex, with cols stepping along z and rows along x.
                // For segment 5, v is 6, and the cell at rows 2, cols 1 starts at vertex 8, giving
                // triangles 8,15,9 and 8,14,15.
                int start = rows + cols * v;  //每行从第几个顶点开始
                triangles[idx] = start;
                triangles[idx + 1] = start + v + 1;
                triangles[idx + 2] = start + 1;

                triangles[idx + 3] = start;
                triangles[idx + 4] = start + v;
                triangles[idx + 5] = start + v + 1;

                idx += 6;
            }
        }
    }
}
