using Shooting.Data;
using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Shows CtrlCircleLevel as grid cells, refreshed every frame; skipped until the bar and
    /// MelretorData exist.
    /// </summary>
    public class CtrlCircleBar : MonoBehaviour
    {
        public GridBar bar;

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

            if (MelretorData.Instance == null)
            {
                return;
            }

            bar.CurrentValue = MelretorData.Instance.CtrlCircleLevel;
        }

    }
    /// <summary>
    /// Shows LifeCount as grid cells, refreshed every frame; skipped until the bar and MelretorData
    /// exist.
    /// </summary>
    public class LifeBar : MonoBehaviour
    {
        public GridBar bar;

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

            // Polling means a life lost or gained appears on the next frame without any event
            // hookup.
            bar.CurrentValue = Data.MelretorData.Instance.LifeCount;
        }

    }
    /// <summary>
    /// Shows Power as grid cells, refreshed every frame; skipped until the bar and MelretorData exist.
    /// </summary>
    public class PowerBar : MonoBehaviour
    {
        public GridBar bar;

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

            bar.CurrentValue = Data.MelretorData.Instance.Power;
        }

    }
    /// <summary>
    /// Shows SubPower as grid cells, refreshed every frame; skipped until the bar and MelretorData
    /// exist.
    /// </summary>
    public class SubPowerBar : MonoBehaviour
    {
        public GridBar bar;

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

            bar.CurrentValue = Data.MelretorData.Instance.SubPower;
        }

    }
    /// <summary>
    /// Shows WarningRangeLevel as grid cells, refreshed every frame; skipped until the bar and
    /// MelretorData exist.
    /// </summary>
    public class WarningRangeBar : MonoBehaviour
    {
        public GridBar bar;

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

            bar.CurrentValue = Data.MelretorData.Instance.WarningRangeLevel;
        }

    }
}
