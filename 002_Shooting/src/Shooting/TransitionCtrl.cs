/*
 * Plays a screen transition. Start reparents the object under "Interface" if found, clones its
 * sprite material and loads the chosen texture. Each physics step then raises the shader's Factor
 * by 1/TransitionTime until it reaches 1. From then on DoFinally runs every step until the object
 * is gone, and DestroyFinally removes it on that same step.
 */
using UnityEngine;
namespace Shooting
{
    public class TransitionCtrl : MonoBehaviour
    {
        public Texture[] TransitionTexList;
        public int TexID = 0;
        public Material TransitionMat;
        public EndCall DoFinally = null;
        public bool DestroyFinally = false;

        public Color TransitionColor = Color.black;
        public int TransitionTime = 150;
        float TransitionSpeed;
        float Factor;

        public delegate void EndCall();

        // Use this for initialization
        void Start()
        {
            GameObject fa = GameObject.Find("Interface");
            if (fa != null)
            {
                // Passing false keeps the local position, rotation and scale values as they were
                // rather than preserving the world pose.
                transform.SetParent(fa.transform, false);
            }

            Factor = 0;
            // A TransitionTime of 150 gives 1/150 per step; 0 gives infinity, which finishes on
            // the first step.
            TransitionSpeed = 1f / TransitionTime;
            TexID = Mathf.Clamp(TexID, 0, TransitionTexList.Length - 1);
            SpriteRenderer sprRenderer = GetComponent<SpriteRenderer>();
            // The cloned material keeps Factor changes from reaching other renderers that share
            // the original.
            sprRenderer.material = Instantiate(sprRenderer.material);
            TransitionMat = sprRenderer.material;
            TransitionMat.SetFloat("Factor", Factor);
            TransitionMat.SetColor("_TintColor", TransitionColor);
            TransitionMat.SetTexture("TexBlackWhite", TransitionTexList[TexID]);
        }
        void FixedUpdate()
        {
            Factor += TransitionSpeed;
            TransitionMat.SetFloat("Factor", Factor);

            if (Factor >= 1)
            {
                // Factor is pinned at 1 here, so the next step pushes it past 1 again and repeats
                // the end actions.
                Factor = 1;

                if (DoFinally != null)
                {
                    DoFinally();
                }

                if (DestroyFinally)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
