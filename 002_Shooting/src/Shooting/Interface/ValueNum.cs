/*
 * Displays the player plane's HighItemScore every frame with group separators and no decimals, for
 * example 1234567 as "1,234,567" under a comma culture.
 */
using TMPro;
using UnityEngine;

namespace Shooting.Interface
{
    public class ValueNum : MonoBehaviour
    {
        TextMeshPro TMP;

        private void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
        }

        // Update is called once per frame
        void Update()
        {
            if (TMP == null)
            {
                return;
            }

            TMP.text = GlobalDataPackage.PresentStageData.MyPlane.HighItemScore.ToString("N0");
        }
    }
}
