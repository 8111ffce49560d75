using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// Shows BombCount as grid cells every frame; skipped while the bar or MelretorData is missing.
    /// </summary>
    public class BombBar : MonoBehaviour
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

            // Only the current count is set; the grid's maximum comes from its own settings.
            bar.CurrentValue = Data.MelretorData.Instance.BombCount;
        }

    }
}
