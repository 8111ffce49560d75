using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// 关瓶装置，在Boss动画过程中关掉全屏特效
    /// </summary>
    public class BackgroundDisposer : MonoBehaviour
    {
        void FixedUpdate()
        {
            // Swaps in the fragment effect and removes itself (disabled at once, as Destroy waits for
            // the frame's end) once the boss stops casting a spell, dies or is gone.
            if (GlobalDataPackage.PresentStageData.Boss != null)
            {
                if (!GlobalDataPackage.PresentStageData.Boss.OnSpell || GlobalDataPackage.PresentStageData.Boss.Life == 0)
                {
                    Instantiate(ObjectManager.Instance.Fragture);
                    Destroy(gameObject);
                    enabled = false;
                }
            }
            else
            {
                Instantiate(ObjectManager.Instance.Fragture);
                Destroy(gameObject);
                enabled = false;
            }
        }
    }
}
