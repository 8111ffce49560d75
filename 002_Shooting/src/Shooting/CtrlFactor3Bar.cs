using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Mirrors MelretorData.ParaD2 against MaxPara into the slider every frame; does nothing until
    /// both the bar and the data singleton exist.
    /// </summary>
    public class CtrlFactor3Bar : MonoBehaviour
    {
        public SliderBar bar;

        private void Start()
        {
            UpdateData();
        }
        private void Update()
        {
            UpdateData();
        }

        private void UpdateData()
        {
            if (bar == null)
            {
                return;
            }

            if (Data.MelretorData.Instance == null)
            {
                return;
            }

            // Current is written before max, so for one assignment the bar may briefly hold a
            // value above its old maximum.
            bar.CurrentValue = Data.MelretorData.Instance.ParaD2;
            bar.MaxValue = Data.MelretorData.Instance.MaxPara;
        }

    }
}
