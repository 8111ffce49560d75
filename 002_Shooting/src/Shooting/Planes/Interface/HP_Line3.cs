/*
 * Horizontal boss HP bar: each Ctrl moves a background under the boss's game position and slides
 * the bar right and its mask left by the lost fraction of the bar width. It also sets the renderer
 * alpha to half of Transparent.
 */
using UnityEngine;
using StoryData;
namespace Shooting.Planes.Interface
{
    public class HP_Line3 : HP_Line
    {
        float hpWidth;
        public Transform hpBg;
        public Transform hpMask;

        Vector2 maskLocalPos;
        Vector2 hpLocalPos;
        Vector2 hpBgPos;
        float maskOriginalX;
        float hpOriginalX;
        // Use this for initialization
        void Start()
        {
            MyStart();
            hpWidth = TxtureObject.bounds.extents.x * 2;
            maskLocalPos = new Vector2(0f, 0f);
            hpLocalPos = new Vector2(0f, 0f);
            hpBgPos = new Vector2(0, 0);
            maskOriginalX = maskLocalPos.x;
            hpOriginalX = hpLocalPos.x;
            Transparent = 0;
        }
        void Update()
        {

            MyUpdate(-1);
        }

        public override void Ctrl()
        {
            base.Ctrl();


            //BOSS
            if (Boss != null)
            {
                maskLocalPos.x = Boss.GamePosition.x / 100;
                hpBgPos.x = Boss.GamePosition.x / 100;
                // Game coordinates are divided by 100 and y is inverted around 60, so a boss at
                // (200, 160) puts the background at (2, -1).
                hpBgPos.y = -(Boss.GamePosition.y - 60) / 100;
                hpBg.localPosition = hpBgPos;

                MaxTransparent = (int)Boss.Transparent;

                setHP();
            }

            show();
        }

        private void setHP()
        {
            // Example: width 4, MaxHP 1000 and HP 750 give an offset of 1, so the mask moves to -1
            // and the bar to +1 from their zero origins.
            float offset = (float)(MaxHP - HP) / MaxHP * hpWidth;
            maskLocalPos.x = maskOriginalX - offset;
            hpLocalPos.x = hpOriginalX + offset;
            hpMask.localPosition = maskLocalPos;
            transform.localPosition = hpLocalPos;
        }
        float lastTitleA;
        private void show()
        {
            // Half of Transparent as alpha: 255 gives 0.5.
            float showValue = Transparent * 5 / 10 / 255;
            if (lastTitleA != showValue)
            {
                lastTitleA = showValue;
                spriteRender.color = new Color(Color.white.r, Color.white.g, Color.white.b, showValue);
            }
        }
    }
}
