// Stand-in for Unity's Mesh, MeshFilter and MeshTopology (Unity can't run here): mesh data kept
// and read back; nothing is drawn.
using System;

namespace UnityEngine
{
    public enum MeshTopology
    {
        Triangles = 0,
        Quads = 2,
        Lines = 3,
        LineStrip = 4,
        Points = 5
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private Vector2[] m_Uv = new Vector2[0];
        private int[] m_Indices = new int[0];
        private MeshTopology m_Topology = MeshTopology.Triangles;

        // Arrays are copied in and out, as in Unity.
        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = (Vector3[])value.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])m_Uv.Clone(); }
            set { m_Uv = (Vector2[])value.Clone(); }
        }

        public int[] triangles
        {
            get { return m_Topology == MeshTopology.Triangles ? (int[])m_Indices.Clone() : new int[0]; }
            set
            {
                m_Indices = (int[])value.Clone();
                m_Topology = MeshTopology.Triangles;
            }
        }

        /// <summary>
        /// Here and in GetIndices and GetTopology submesh is ignored: one index list serves all,
        /// unlike Unity's per-submesh lists.
        /// </summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            m_Indices = (int[])indices.Clone();
            m_Topology = topology;
        }

        public int[] GetIndices(int submesh) => (int[])m_Indices.Clone();

        public MeshTopology GetTopology(int submesh) => m_Topology;

        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Uv = new Vector2[0];
            m_Indices = new int[0];
            m_Topology = MeshTopology.Triangles;
        }
    }

    public sealed class MeshFilter : Component
    {
        private Mesh m_Mesh;

        public Mesh mesh
        {
            // Returns the stored mesh; Unity first copies a shared one.
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }
}
