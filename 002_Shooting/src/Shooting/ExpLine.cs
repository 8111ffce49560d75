using UnityEngine;

namespace Shooting
{
    public class ExpLine : MonoBehaviour
    {
        //获取组件
        public BaseLine Line;

        void Awake () {
            Line = gameObject.GetComponent<BaseLine>();
        }
        void Update () {

            // The cast requires a MyPlane_Melretor plane, and shows its Exp against the amount needed
            // for the next level.
            Shooting.Planes.MyPlane.MyPlane_Melretor P =
                (Shooting.Planes.MyPlane.MyPlane_Melretor)GlobalDataPackage.PresentStageData.MyPlane;


                Line.Value = P.Exp;

                Line.MaxValue = P.ExpNextLevel;

        }
    }
}
