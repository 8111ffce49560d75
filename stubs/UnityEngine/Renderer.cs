// Stand-in for Unity's Renderer, SpriteRenderer and MeshRenderer (Unity can't run here): the
// state a renderer keeps (material, sorting, colour, sprite) is stored and read back; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_SharedMaterial;
        private bool m_Enabled = true;
        private string m_SortingLayerName = "Default";
        private int m_SortingOrder;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set { m_SharedMaterial = value; }
        }

        // The first read gives this renderer its own copy of the shared material (named
        // "... (Instance)"); later reads return that copy, as Unity documents.
        public Material material
        {
            get
            {
                if (m_SharedMaterial == null)
                {
                    return null;
                }
                // The owner is kept on the material, so a copy of this renderer made by Instantiate
                // makes its own instance too.
                if (!m_SharedMaterial.IsOwnedBy(this))
                {
                    Material copy = new Material(m_SharedMaterial);
                    copy.name = m_SharedMaterial.name + " (Instance)";
                    copy.SetOwner(this);
                    m_SharedMaterial = copy;
                }
                return m_SharedMaterial;
            }
            set
            {
                m_SharedMaterial = value;
                if (value != null)
                {
                    value.SetOwner(this);
                }
            }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        private Sprite m_Sprite;
        private Color m_Color = Color.white;
        private bool m_FlipX;
        private bool m_FlipY;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public bool flipX
        {
            get { return m_FlipX; }
            set { m_FlipX = value; }
        }

        public bool flipY
        {
            get { return m_FlipY; }
            set { m_FlipY = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
