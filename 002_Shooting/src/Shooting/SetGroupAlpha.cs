/*
 * Sets the alpha of the sprite renderers found on this object and its active children when Awake
 * ran, keeping each one's RGB; renderers added later are not touched.
 */
using UnityEngine;

namespace Shooting
{
    public class SetGroupAlpha : MonoBehaviour
    {
        private SpriteRenderer[] SRList;

        private void Awake()
        {
            SRList = transform.GetComponentsInChildren<SpriteRenderer>();

        }

        public void SetColor(float Alpha)
        {
            for (int i = 0; i < SRList.Length; i++)
            {
                Color color = SRList[i].color;
                color.a = Alpha;
                SRList[i].color = color;
            }
        }

    }
}
