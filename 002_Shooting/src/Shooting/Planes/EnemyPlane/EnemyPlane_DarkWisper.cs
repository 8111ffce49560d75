/*
 * An enemy drawn from a 2×6 sprite grid: row 0 is an idle loop and row 1 a sideways lean. Init
 * loads the grid, sets region 8 and color type 1, and tints the back-fire sprite purple when one
 * exists. TextureCtrl picks the frame from the horizontal speed Vx and mirrors it for rightward
 * motion. GiveEndEffect spawns a violet end effect.
 */
using UnityEngine;
using Shooting.Planes.Effect;

namespace Shooting.Planes.EnemyPlane
{
    public class EnemyPlane_DarkWisper : BaseEnemyPlane_Touhou
    {
        public override void Init()
        {
            base.Init();
            TxtureObjects = new Sprite[2, 6] {{
                SpriteManager.Instance.GetSprite("BossDarkWisper-00"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-01"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-02"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-03"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-04"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-05")
            },
            {
                SpriteManager.Instance.GetSprite("BossDarkWisper-00"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-01"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-01"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-02"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-02"),
                SpriteManager.Instance.GetSprite("BossDarkWisper-02")
            } };
            TxtureObject = TxtureObjects[0, 0];
            Region = 8;
            ColorType = 1;
            HiRes = true;

            if (BackFire)
            {
                SpriteRenderer BackFireSprite = BackFireObject.GetComponent<SpriteRenderer>();
                // (0x80, 0, 0x80, 255) / 255 gives roughly (0.5, 0, 0.5, 1), a purple at full
                // alpha.
                BackFireSprite.color = new Color(0X80, 0X00, 0X80, 255f) / 255;
                BackFireObject.transform.localScale = Vector3.one * 1.5f / RenderScale;
            }
        }
        public override void TextureCtrl()
        {
            AngleWithDirection = false;
            Angle = Mathf.PI / 2;
            // Encodes the previous row and facing as one signed number: left lean -1, right lean
            // +1, idle 0.
            int CIndex = Mirrored ? IndexY : -IndexY;
            if (Vx < -0.05f)
            {
                Mirrored = false;
                IndexY = 1;
                // Above speed 1 the lean moves a sixth of a frame per call, so each frame lasts
                // six calls and the lean stops at frame 5. Slower leaning pins frame 1 or 0.
                if (Vx < -1f)
                {
                    if (IndexX < 5)
                        IndexX += (1f / 6);
                    else
                        IndexX = 5;
                }
                else if (Vx < -0.5f)
                    IndexX = 1;
                else
                    IndexX = 0;
            }
            else if (Vx > 0.05f)
            {
                Mirrored = true;
                IndexY = 1;
                if (Vx > 1f)
                {
                    if (IndexX < 5)
                        IndexX += (1f / 6);
                    else
                        IndexX = 5;
                }
                else if (Vx > 0.5f)
                    IndexX = 1;
                else
                    IndexX = 0;
            }
            else
            {
                Mirrored = false;
                IndexY = 0;
                // Each idle frame shows for 6 steps over a 36-step cycle. For example, TimeMain 13
                // gives 13 % 36 / 6, which is frame 2 after the int cast.
                IndexX = TimeMain % 36 / 6;
            }
            // Switching between idle, left lean and right lean restarts at frame 0.
            if (CIndex != (Mirrored ? IndexY : -IndexY))
                IndexX = 0;
            if (IndexX > 5)
                IndexX = 5;
            TxtureObject = TxtureObjects[IndexY, (int)IndexX];
        }
        public override void GiveEndEffect()
        {
            new EndEnemy(GamePosition, EnemyColorType.Violet);
        }
    }
}
