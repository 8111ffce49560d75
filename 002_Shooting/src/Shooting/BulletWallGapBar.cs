using Shooting.Data;
using UnityEngine;

namespace Shooting
{
    public class BulletWallGapBar : MonoBehaviour
    {
        public SliderBar bar;
        
        /// <summary>
        /// Reads the current gap and its maximum from MelretorData; waits silently until the instance
        /// exists.
        /// </summary>
        void Start()
        {
            UpdateData();
        }

        /// <summary>
        /// Polls every frame so the slider follows changes made elsewhere.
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

            if (MelretorData.Instance == null)
            {
                return;
            }

            bar.CurrentValue = MelretorData.Instance.BulletWallGap;
            bar.MaxValue = MelretorData.Instance.MaxGap;
        }
    }
}
