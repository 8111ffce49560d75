/*
 * Copies MelretorData's ParaD onto a SliderBar on start and then every frame, using the same
 * MaxPara maximum as the ParaP bar.
 */
using Shooting.Data;
using UnityEngine;

namespace Shooting
{
    public class CtrlFactor2Bar : MonoBehaviour
    {
        public SliderBar bar;
        
        void Start()
        {
            UpdateData();
        }

        /// <summary>
        /// Polls every frame; skips while the bar or MelretorData is missing.
        /// </summary>
        void Update()
        {
            UpdateData();
        }

        void UpdateData()
        {
            if (bar == null)
            {
                return;
            }

            // While MelretorData.Instance is null, the bar keeps whatever values it last held.
            if (MelretorData.Instance == null)
            {
                return;
            }

            bar.CurrentValue = MelretorData.Instance.ParaD;
            bar.MaxValue = MelretorData.Instance.MaxPara;
        }
    }
}
