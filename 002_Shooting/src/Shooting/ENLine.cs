using UnityEngine;

namespace Shooting
{
    public class ENLine : MonoBehaviour
    {
        //获取组件
        public BaseLine Line;

        void Awake () {
            Line = gameObject.GetComponent<BaseLine>();
        }
        void Update () {

            // The cast requires the current plane to be MyPlane_Melretor; any other type throws.
            Shooting.Planes.MyPlane.MyPlane_Melretor P =
                (Shooting.Planes.MyPlane.MyPlane_Melretor)GlobalDataPackage.PresentStageData.MyPlane;

            Line.Value = P.Energy;

            Line.MaxValue = P.MaxEN;
        }
    }
}
