/*
 * Replaces the whole color, alpha included, of each sprite renderer collected from this object and
 * its active children in Awake.
 */
using UnityEngine;

namespace Shooting
{
    public class SetGroupColor : MonoBehaviour
    {
        private SpriteRenderer[] SRList;

        private void Awake()
        {
            SRList = transform.GetComponentsInChildren<SpriteRenderer>();
        }

        public void SetColor(Color color)
        {
            for (int i = 0; i < SRList.Length; i++)
                SRList[i].color = color;
        }
    }

}
