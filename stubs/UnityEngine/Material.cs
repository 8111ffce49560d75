// Stand-in for Unity's Material and Shader (Unity can't run here): a material is a bag of named
// properties kept and read back; nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();
        private static readonly List<string> s_PropertyNames = new List<string>();

        private Shader()
        {
        }

        // There are no shader files here: every name stands for one shader object, made on first use.
        public static Shader Find(string name)
        {
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders.Add(name, shader);
            }
            return shader;
        }

        // The same name always gives the same id for the life of the program.
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_PropertyIds.TryGetValue(name, out id))
            {
                id = s_PropertyNames.Count;
                s_PropertyNames.Add(name);
                s_PropertyIds.Add(name, id);
            }
            return id;
        }

        // Geometry queue, Unity's default.
        public int renderQueue => 2000;
    }

    public class Material : Object
    {
        private static readonly int s_Color = Shader.PropertyToID("_Color");
        private static readonly int s_MainTex = Shader.PropertyToID("_MainTex");

        // The renderer whose own instance this is (Renderer.material). The stamp is this material
        // itself, so a field-by-field copy of it (Instantiate) belongs to no renderer.
        [NonSerialized] private Renderer m_Owner;
        [NonSerialized] private Material m_OwnerStamp;
        private Shader m_Shader;
        private int m_RenderQueue = -1;
        private Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        private Dictionary<int, Color> m_Colors = new Dictionary<int, Color>();
        private Dictionary<int, Texture> m_Textures = new Dictionary<int, Texture>();
        private Dictionary<int, Vector2> m_Offsets = new Dictionary<int, Vector2>();

        public Material(Shader shader)
        {
            m_Shader = shader;
            name = string.Empty;
        }

        // A copy with every property of source.
        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_RenderQueue = source.m_RenderQueue;
            m_Floats = new Dictionary<int, float>(source.m_Floats);
            m_Colors = new Dictionary<int, Color>(source.m_Colors);
            m_Textures = new Dictionary<int, Texture>(source.m_Textures);
            m_Offsets = new Dictionary<int, Vector2>(source.m_Offsets);
            name = source.name;
        }

        internal bool IsOwnedBy(Renderer renderer)
        {
            return ReferenceEquals(m_Owner, renderer) && ReferenceEquals(m_OwnerStamp, this);
        }

        internal void SetOwner(Renderer renderer)
        {
            m_Owner = renderer;
            m_OwnerStamp = this;
        }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        // The shader's queue until one is set.
        public int renderQueue
        {
            get { return m_RenderQueue >= 0 || m_Shader == null ? m_RenderQueue : m_Shader.renderQueue; }
            set { m_RenderQueue = value; }
        }

        // "_Color".
        public Color color
        {
            get { return GetColor(s_Color); }
            set { SetColor(s_Color, value); }
        }

        // "_MainTex".
        public Texture mainTexture
        {
            get { return GetTexture(s_MainTex); }
            set { SetTexture(s_MainTex, value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset(s_MainTex); }
            set { SetTextureOffset(s_MainTex, value); }
        }

        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int nameID, float value) => m_Floats[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));

        public float GetFloat(int nameID)
        {
            float value;
            return m_Floats.TryGetValue(nameID, out value) ? value : 0f;
        }

        public void SetColor(string name, Color value) => SetColor(Shader.PropertyToID(name), value);
        public void SetColor(int nameID, Color value) => m_Colors[nameID] = value;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));

        // An unset colour reads as white, the usual default of a colour property.
        public Color GetColor(int nameID)
        {
            Color value;
            return m_Colors.TryGetValue(nameID, out value) ? value : Color.white;
        }

        public void SetTexture(string name, Texture value) => SetTexture(Shader.PropertyToID(name), value);
        public void SetTexture(int nameID, Texture value) => m_Textures[nameID] = value;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));

        public Texture GetTexture(int nameID)
        {
            Texture value;
            return m_Textures.TryGetValue(nameID, out value) ? value : null;
        }

        public void SetTextureOffset(string name, Vector2 value) => SetTextureOffset(Shader.PropertyToID(name), value);
        public void SetTextureOffset(int nameID, Vector2 value) => m_Offsets[nameID] = value;
        public Vector2 GetTextureOffset(string name) => GetTextureOffset(Shader.PropertyToID(name));

        public Vector2 GetTextureOffset(int nameID)
        {
            Vector2 value;
            return m_Offsets.TryGetValue(nameID, out value) ? value : Vector2.zero;
        }

        // Activates the pass for drawing in Unity; there is no drawing here.
        public bool SetPass(int pass)
        {
            return true;
        }
    }
}
