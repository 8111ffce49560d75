using UnityEngine;
namespace Shooting.Interface
{
    public class LevelText : MonoBehaviour
    {
        public BaseTextImage TextGroup;//记录文本控件组

        void Update()
        {
            // Only MyPlane_Melretor sets the number, shown as Level + 1 so level 0 reads 1.
            Planes.MyPlane.BaseMyPlane Plane = GlobalDataPackage.PresentStageData.MyPlane;
            if (Plane == null)
                return;

            //赋值
            if (Plane is Planes.MyPlane.MyPlane_Melretor)
                TextGroup.Num = (Plane as Planes.MyPlane.MyPlane_Melretor).Level + 1;
        }
    }
}
