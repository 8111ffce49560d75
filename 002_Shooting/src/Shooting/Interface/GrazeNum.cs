/*
 * Writes the player plane's Graze count to the TextMeshPro each frame with group separators,
 * skipping frames with no text component or no plane.
 */
using UnityEngine;
using TMPro;
using Shooting;

namespace Shooting.Interface
{
    public class GrazeNum : MonoBehaviour
    {
        TextMeshPro TMP;
        void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
        }
        // Update is called once per frame
        void Update()
        {
            if (TMP == null || GlobalDataPackage.PresentStageData.MyPlane == null)
            {
                return;
            }
            TMP.text = GlobalDataPackage.PresentStageData.MyPlane.Graze.ToString("N0");
        }
    }
}
