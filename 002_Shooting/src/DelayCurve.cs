/*
 * Plots recent frame-to-frame intervals as a scrolling line graph on a mesh. Start spreads
 * ArrayLength points evenly across GraphicWidth, centred on x = 0, and builds a line-strip mesh
 * over them. Each FixedUpdate, SetVertices reads and restarts the Watch, shifts every y value one
 * slot left, puts the newest reading in the last slot and rewrites the vertices.
 */
using UnityEngine;

public class DelayCurve : MonoBehaviour
{

    [SerializeField] private MeshFilter meshFilter;
    [SerializeField] private MeshRenderer meshRenderer;
    private Mesh mesh;

    private Vector3[] vertices;
    private Vector2[] uv;
    private int[] indices;
    public Vector3[] KeyPoints;
    public float MaxDelay;
    Watch watch = new Watch();
    public int ArrayLength = 300;
    float GraphicWidth = 12.8f;
    void Start()
    {
        watch.Start();

        KeyPoints = new Vector3[ArrayLength];
        for (int i = 0; i < ArrayLength; i++)
        {
            // With 300 points and width 12.8, x runs from -6.4 up to 6.4 - 12.8/300, about 6.357.
            KeyPoints[i] = new Vector3(-GraphicWidth / 2 + GraphicWidth * i / ArrayLength, 0);
        }

        vertices = new Vector3[ArrayLength];
        indices = new int[ArrayLength];
        uv = new Vector2[ArrayLength];

        CreateMesh();
    }

    private void CreateMesh()
    {
        mesh = new Mesh();
        SetVertices();
        SetUV();
        SetIndices();
    }
    private void FixedUpdate()
    {
        SetVertices();
        meshFilter.mesh = mesh;
    }
    private void SetVertices()
    {
        const float GRAPH_SPEED = 15f;
        var duration = watch.GetDuration();
        watch.Start();
        MaxDelay = 0;
        for (int i = 0; i < ArrayLength - 1; i++)
        {
            KeyPoints[i].y = KeyPoints[i + 1].y;
            if (MaxDelay < KeyPoints[i].y)
            {
                MaxDelay = KeyPoints[i].y;
            }
        }
        // The reading is divided by 1000 and multiplied by 15, so 20 becomes 0.3 graph units.
        // MaxDelay reverses that scale, turning 0.3 back into 20, but it only covers the shifted
        // samples and not this newest one.
        KeyPoints[ArrayLength - 1].y = duration / 1000f * GRAPH_SPEED;
        MaxDelay = MaxDelay * 1000f / GRAPH_SPEED;

        mesh.vertices = KeyPoints;
    }

    private void SetUV()
    {
        for (int i = 0; i < ArrayLength; i++)
        {
            uv[i] = new Vector2((float)i / ArrayLength, 0);
        }
        mesh.uv = uv;
    }

    private void SetIndices()
    {
        for (int i = 0; i < ArrayLength; i++)
        {
            indices[i] = i;
        }
        mesh.SetIndices(indices, MeshTopology.LineStrip, 0);
    }
}
