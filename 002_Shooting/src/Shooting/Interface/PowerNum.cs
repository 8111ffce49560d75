/*
 * Copies the player plane's Power into the BaseTextImage on the same object each frame, which then
 * draws it; frames with no component or no plane leave the number unchanged.
 */
using UnityEngine;
using Shooting.Interface;
using Shooting;

namespace Shooting.Interface
{
    public class PowerNum : MonoBehaviour
    {
        BaseTextImage TextGroup;
        void Awake()
        {
            TextGroup = GetComponent<BaseTextImage>();
        }
        // Update is called once per frame
        void Update()
        {
            if (TextGroup == null || GlobalDataPackage.PresentStageData.MyPlane == null)
            {
                return;
            }
            TextGroup.Num = GlobalDataPackage.PresentStageData.MyPlane.Power;
        }
    }
}
