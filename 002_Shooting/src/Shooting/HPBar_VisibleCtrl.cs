/*
 * Tips its object about x to 90 degrees with no boss and back to 0 with a boss. Each frame it
 * closes 5% of the remaining angle, starting at 90 from Awake.
 */
using UnityEngine;

namespace Shooting
{
    /// <summary>
    /// 血条可见度控制
    /// </summary>
    public class HPBar_VisibleCtrl : MonoBehaviour
    {
        Transform transform;
        void Awake()
        {
            transform = gameObject.transform;
            transform.localEulerAngles = new Vector3(90, 0, 0);
        }
        float destRotate;
        void Update()
        {
            if (GlobalDataPackage.PresentStageData.Boss == null)
            {
                destRotate = 90f;
            }
            else
            {
                destRotate = 0f;
            }
            // Example: going from 90 toward 0, the first frame gives 85.5.
            transform.localEulerAngles = new Vector3(
                Mathf.Lerp(transform.localEulerAngles.x, destRotate, 0.05f),
                0,
                0
                );
        }
    }
}
