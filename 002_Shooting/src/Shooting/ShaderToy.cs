using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Base of the camera image effects: builds one material from Shader when it is first used,
    /// and destroys it when the component is disabled.
    /// </summary>
    public class ShaderToy : MonoBehaviour
    {
        public Shader Shader;
        private Material CachedMaterial;

        protected Material material
        {
            get
            {
                if (CachedMaterial == null)
                {
                    CachedMaterial = new Material(Shader);
                }
                return CachedMaterial;
            }
        }

        protected virtual void OnDisable()
        {
            if (CachedMaterial != null)
            {
                Destroy(CachedMaterial);
                CachedMaterial = null;
            }
        }
    }
}
