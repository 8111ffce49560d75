using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Materials and shaders management helper.
    /// </summary>
    public sealed class MaterialFactory : IDisposable
    {
        private Dictionary<string, Material> m_Materials;

        /// <summary>
        /// Constructor
        /// </summary>
        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        /// <summary>
        /// Gets a material from its shader name. The material will be created if it hasn't already been.
        /// </summary>
        /// <param name="shaderName">Name of the shader to create the material from</param>
        /// <returns>A material</returns>
        public Material Get(string shaderName)
        {
            Material material;

            // Materials are cached by full shader name, so Shader.Find and material creation run
            // only on the first request for each name.
            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);

                if (shader == null)
                {
                    // A missing shader throws instead of returning null, so callers never receive
                    // a null material.
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));
                }

                // The name keeps only the text after the last '/', e.g. "Hidden/Post FX/Bloom"
                // gives "PostFX - Bloom"; with no '/', LastIndexOf is -1 and the whole name is
                // used.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        /// <summary>
        /// Releases the material resources
        /// </summary>
        public void Dispose()
        {
            // Destroys every cached material and empties the cache; a later Get builds fresh ones.
            foreach (var mat in m_Materials)
            {
                GraphicsUtils.Destroy(mat.Value);
            }

            m_Materials.Clear();
        }
    }
}
