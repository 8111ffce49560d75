// Stand-in for the Anima2D package (SpriteMeshInstance, SpriteMeshAnimation), which can't be had here.
// Headless: the components hold their state.
using UnityEngine;

namespace Anima2D
{
    /// <summary>
    /// Renders a sprite mesh: tint, sorting order and shared material.
    /// </summary>
    public class SpriteMeshInstance : MonoBehaviour
    {
        private Color m_Color = Color.white;
        private Material[] m_Materials = new Material[0];
        private int m_SortingOrder = 0;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new Material[] { value }; }
        }
    }

    /// <summary>
    /// Picks which of its frames (sprite meshes) the SpriteMeshInstance on its object shows.
    /// </summary>
    public class SpriteMeshAnimation : MonoBehaviour
    {
        private float m_Frame = 0;

        public float frame
        {
            get { return m_Frame; }
            set { m_Frame = value; }
        }
    }
}
