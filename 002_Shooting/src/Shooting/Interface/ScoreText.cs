/*
 * Counts the displayed score toward the plane's Score each frame.
 */
using UnityEngine;
using Shooting.Interface;
namespace Shooting.Interface
{
    public class ScoreText : MonoBehaviour
    {
        public BaseTextImage TextGroup;//记录文本控件组

        // Update is called once per frame
        void Update()
        {

            Planes.MyPlane.BaseMyPlane Plane = GlobalDataPackage.PresentStageData.MyPlane;
            if (Plane == null)
                return;
            // Gaps below 1000 snap at once, and larger ones close by a fifth per frame: 5000 to
            // 15000 shows 7000, 8600 and then 9880. A display above Score also snaps down.
            if (Plane.Score - TextGroup.Num < 1000)
            {
                TextGroup.Num = Plane.Score;
            }
            else
            {
                TextGroup.Num += (Plane.Score - TextGroup.Num) / 5;
            }

            //不等的规则校正
            if (TextGroup.Num > Plane.Score)
                TextGroup.Num = Plane.Score;
        }
    }
}
