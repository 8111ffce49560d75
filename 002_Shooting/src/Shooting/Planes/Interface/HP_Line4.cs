/*
 * Vertical boss HP bar: each Ctrl slides the bar up and its mask down by the lost fraction of the
 * sprite height. It switches to a dark sprite on every third TimeMain tick while HP falls and
 * greys the bar once the boss's Armon reaches 1. It also fades a title background against the
 * bar's own alpha.
 */
using UnityEngine;

namespace Shooting.Planes.Interface
{
    /// <summary>
    /// boss用生命条
    /// </summary>
    public class HP_Line4 : HP_Line
    {
        int lastHP;
        public GameObject hpMask;
        float hpHeight;
        public Sprite spriteBright;
        public Sprite spriteDark;
        public SpriteRenderer titleBg;

        Vector2 maskLocalPos;
        Vector2 hpLocalPos;
        float maskOriginalY;
        float hpOriginalY;
        float lastTitleA = 1;
        // Use this for initialization
        void Start()
        {
            MyStart();
            maskLocalPos = new Vector2(hpMask.transform.localPosition.x, transform.localPosition.y);
            hpLocalPos = new Vector2(transform.localPosition.x, transform.localPosition.y);
            maskOriginalY = maskLocalPos.y;
            hpOriginalY = hpLocalPos.y;
            hpHeight = TxtureObject.bounds.extents.y * 2;
            Transparent = 0;
        }

        private void setHP()
        {
            // Skips the move when HP is unchanged since the last Ctrl; lastHP is updated later in
            // Ctrl, after the flash check.
            if (lastHP != HP && Boss != null)
            {
                float offset = (float)(MaxHP - HP) / MaxHP * hpHeight;
                maskLocalPos.y = maskOriginalY - offset;
                hpLocalPos.y = hpOriginalY + offset;
                hpMask.transform.localPosition = maskLocalPos;
                transform.localPosition = hpLocalPos;
            }
        }

        public override void Ctrl()
        {
            base.Ctrl();

            setHP();


            // lastHP still holds the previous call's HP here, so this is true only on a call where
            // HP went down.
            if ((lastHP > HP) && TimeMain % 3 == 0)
            {
                TxtureObject = spriteDark;
            }
            else
            {
                TxtureObject = spriteBright;
            }
            lastHP = HP;

            ColorValue = new MyColor(Color.white);
            if (Boss != null && Boss.Armon >= 1f)
            {
                int v = 50;
                ColorValue = MyColor.FromArgb(v, v, v);
            }
            show();
        }

        private void show()
        {
            if (!titleBg)
            {
                return;
            }
            // InterfaceTrans scaled by how transparent the bar is, reduced by 10 per frame still
            // short of Time 40 (Time 30 takes off 100), then mapped to 0..1 and capped at 1 minus
            // the bar's alpha.
            float showValue = StageData.InterfaceTrans * (1 - spriteRender.color.a);

            if (Time < 40)
            {
                showValue -= (40 - Time) * 10;
                showValue = showValue < 0 ? 0 : showValue;
            }
            showValue /= 255;
            showValue = Mathf.Clamp(showValue, 0, 1 - spriteRender.color.a);

            if (lastTitleA != showValue)
            {
                lastTitleA = showValue;
                titleBg.color = new Color(Color.white.r, Color.white.g, Color.white.b, showValue);
            }
        }
    }
}
