/*
 * Eases the TextMeshPro color toward destColor each frame by Factor of the remaining gap, so 0.08
 * moves an alpha from 0 to 0.08 on the first frame; DestAlpha sets only the target alpha.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Shooting
{
    public class TMPColorLerp : MonoBehaviour
    {
        public Color destColor = Color.white;
        public float Factor = 0.08f;

        private TextMeshPro TMP;
        public float DestAlpha
        {
            get
            {
                return destColor.a;
            }
            set
            {
                destColor.a = value;
            }
        }
        private void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
        }

        private void Update()
        {
            TMP.color = Color.Lerp(TMP.color, destColor, Factor);
        }

    }

}
