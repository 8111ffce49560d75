/*
 * Binds a UI slider to GlobalDataPackage.TestStartTime: the slider starts from the stored value,
 * and its value is written back, truncated to int, every frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Shooting
{
    public class StageTimeController : MonoBehaviour
    {
        private Slider TimeSlider;

        private void Awake()
        {
            TimeSlider = GetComponent<Slider>();
            TimeSlider.value = GlobalDataPackage.TestStartTime;
        }
        private void Update()
        {
            GlobalDataPackage.TestStartTime = (int)TimeSlider.value;
        }
    }
}
