/*
 * Fades a UI group through SetGroupAlpha while the player plane is in a set screen region, or
 * during pause when AffectByPause is set. After Delay LateUpdate calls, it lowers Transparent by
 * 10 toward a floor of 50 in that region, or raises it by 10 toward 255 otherwise. It then passes
 * Transparent/255 as the alpha.
 */
using UnityEngine;

namespace Shooting.Interface
{
    public class InterfaceColorCtrlByMyPlanePos : MonoBehaviour
    {
        /// <summary>
        ///每帧加10 最大调节值
        /// </summary>
        public float transparent;
        public float Transparent
        {
            set
            {
                transparent = Mathf.Clamp(value, 0, 255);
            }
            get
            {
                return transparent;
            }
        }
        public int Delay = 120;
        SetGroupAlpha AlphaCtrl;
        public bool AffectByPause;
        int Time;
        void Awake()
        {
            AlphaCtrl = GetComponent<SetGroupAlpha>();
        }

        public int xMin = 0;
        public int xMax = 0;
        public int yMin = 0;
        public int yMax = 0;

        // Update is called once per frame
        void LateUpdate()
        {
            Time++;
            if (Time < Delay)
            {
                return;
            }
            Vector2 pos = GlobalDataPackage.PresentStageData.MyPlane.GamePosition;

            bool isPosOut = false;
            // A bound of 0 is ignored; otherwise any one of these counts: x above xMin, x below
            // xMax, y below yMin or y above yMax.
            if (xMin != 0)
            {
                if (pos.x > xMin)
                {
                    isPosOut = true;
                }
            }

            if (xMax != 0)
            {
                if (pos.x < xMax)
                {
                    isPosOut = true;
                }
            }
            if (yMin != 0)
            {
                if (pos.y < yMin)
                {
                    isPosOut = true;
                }
            }
            if (yMax != 0)
            {
                if (pos.y > yMax)
                {
                    isPosOut = true;
                }
            }
            isPosOut = isPosOut || (AffectByPause && GlobalDataPackage.OnPause);
            if (isPosOut)
            {
                //透明化
                Transparent = Transparent - 10;
                if (Transparent < 50)
                {
                    Transparent = 50;
                }
            }
            else
            {
                //不透明化
                Transparent = Transparent + 10;
            }
            // Example: from 255, ten steps in the region give 155, and later steps stop at 50, an
            // alpha of about 0.2.
            AlphaCtrl.SetColor(Transparent / 255);

        }
    }
}
