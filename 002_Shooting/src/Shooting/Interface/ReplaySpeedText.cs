/*
 * Enables the text only in a replay, decided once in Awake, and writes Time.timeScale after a
 * fixed label every frame.
 */
using UnityEngine;
using TMPro;
using Shooting;

namespace Shooting.Interface
{
    public class ReplaySpeedText : MonoBehaviour
    {
        TextMeshPro TMP;
        void Awake()
        {
            TMP = GetComponent<TextMeshPro>();
            TMP.enabled = GlobalDataPackage.PresentStageData.OnReplay;
        }
        // Update is called once per frame
        void Update()
        {
            if (TMP == null)
            {
                return;
            }
            TMP.text = "Replay Speed ×"+ Time.timeScale.ToString();
        }
    }
}
