using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Shows SpeedSwitchValue out of MaxSwichSpeed on a slider every frame; skipped while the bar
    /// or MelretorData is missing.
    /// </summary>
    public class SpeedSwitchBar : MonoBehaviour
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

            // Both values are reread each frame, so a change to the maximum at run time also shows
            // up.
            bar.CurrentValue = Data.MelretorData.Instance.SpeedSwitchValue;
            bar.MaxValue = Data.MelretorData.Instance.MaxSwichSpeed;
        }
    }
}
