/*
 * Copies the sound-effect volume setting onto a GridBar at start and every frame, with the bar's
 * maximum fixed at 50; with no bar assigned it does nothing.
 */
using UnityEngine;

namespace Shooting
{
    public class SE_Bar : MonoBehaviour
    {
        public GridBar bar;
        void Start()
        {
            if (bar == null)
            {
                return;
            }
            bar.CurrentValue = GlobalDataPackage.SettingData.SEVolume;
            bar.MaxValue = 50;
        }

        void Update()
        {
            if (bar == null)
            {
                return;
            }
            bar.CurrentValue = GlobalDataPackage.SettingData.SEVolume;
            bar.MaxValue = 50;
        }
    }
}
