using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Shows EnemyForceFactor out of MaxEnemyForce on a slider, refreshed every frame; skipped
    /// while the bar or MelretorData is missing.
    /// </summary>
    public class LockEnemyPriority : MonoBehaviour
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

            // Polling each frame keeps the bar in step with any change to the data without events
            // or callbacks.
            bar.CurrentValue = Data.MelretorData.Instance.EnemyForceFactor;
            bar.MaxValue = Data.MelretorData.Instance.MaxEnemyForce;
        }

    }
}
