/*
 * At start, copies the current image of the 2D background render target into a CPU-side texture.
 * It then gives that frozen image to every child mesh.
 */
using UnityEngine;

namespace Shooting
{
    public class FragCtrl : MonoBehaviour
    {
        void Start()
        {
            // ReadPixels reads from RenderTexture.active, so the target is made active for the
            // copy and the previous active texture is restored afterwards.
            RenderTexture bak = RenderTexture.active;
            Texture tex = Background3D_Manager.Instance.RenderTargetPlane2D.GetComponent<MeshRenderer>().material.mainTexture;
            // The plane's main texture must be a RenderTexture, else this cast throws.
            RenderTexture.active = (RenderTexture)tex;
            Texture2D tex2d = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false);
            tex2d.ReadPixels(new Rect(0, 0, tex.width, tex.height), 0, 0);
            tex2d.Apply();
            RenderTexture.active = bak;
            for (int i = 0; i < transform.childCount; i++)
            {
                // Every direct child needs a MeshRenderer; each gets its own material instance
                // sharing the one snapshot.
                transform.GetChild(i).gameObject.GetComponent<MeshRenderer>().material.mainTexture = tex2d;
            }
        }
    }
}
