// Stand-in for TextMesh Pro (TMPro: TMP_Text, TextMeshPro, TextMeshProUGUI, TMP_FontAsset), which can't be
// had here. Headless: the components hold their text, font and size; rich-text tags stay in the text.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : Object
    {
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        protected string m_text = string.Empty;
        protected TMP_FontAsset m_fontAsset;
        protected float m_fontSize = 36;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; }
        }

        public void SetText(string sourceText)
        {
            text = sourceText;
        }

        public TMP_FontAsset font
        {
            get { return m_fontAsset; }
            set { m_fontAsset = value; }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }
    }

    /// <summary>
    /// Text drawn in the world (with a MeshRenderer in Unity).
    /// </summary>
    public class TextMeshPro : TMP_Text
    {
    }

    /// <summary>
    /// Text drawn on a Canvas.
    /// </summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
