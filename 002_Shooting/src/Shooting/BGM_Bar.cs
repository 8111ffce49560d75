/*
 * Copies the saved BGM volume onto a GridBar on start and every frame, with a fixed maximum of
 * 100, so a volume of 70 lights 70 percent of the bar's cells, rounded down.
 */
using UnityEngine;

namespace Shooting
{
    public class BGM_Bar : MonoBehaviour
    {
        public GridBar bar;

        void Start()
        {
            if (bar == null)
            {
                return;
            }

            bar.CurrentValue = GlobalDataPackage.SettingData.BGMVolume;
            bar.MaxValue = 100;
        }

        // Update is called once per frame
        void Update()
        {
            if (bar == null)
            {
                return;
            }

            bar.CurrentValue = GlobalDataPackage.SettingData.BGMVolume;
            bar.MaxValue = 100;
        }
    }
}
