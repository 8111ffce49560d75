/*
 * Slides a background picture downward. It decelerates to a floor speed, speeds up again at step
 * 90 and fades out from step 110. While it moves it leaves four fading afterimages bound to
 * itself. If a boss exists, it also starts four expanding rings around the boss.
 */
using UnityEngine;
using UnityEngine.UI;
using Barrage;

namespace Shooting.Planes.Effect
{
    public class FullPic: BaseEffect
    {
        public FullPic() : base()
        {
        }
        public override void Init()
        {
            AsBackground = true;
            Layer = BarrageData.Layer.BackGround;
            Velocity = 9;
            DirectionDegree = -90;
            Active = false;
            LifeTime = 200;
            Accelerate = -0.2f;
            AngleWithDirection = false;
            AngleDegree = 90;
            OutsideRegion = 500;

            if (Boss != null)
            {
                // The rings grow at 0.05, 0.10, 0.15 and 0.20 per step. Each fades from 150 by 3
                // per step and is gone after about 50 steps.
                for (int i = 0; i < 4; i++)
                {
                    BaseEffect Eff = ObjectManager.Instance.Generate_BaseEffect(Boss.GamePosition, "Effect-2", 0, 0, true);
                    Eff.Transparent = 150;
                    Eff.TransparentVelocity = -3;
                    Eff.Scale = 0;
                    Eff.ScaleVelocity = 0.05f * (i + 1);
                    Eff.LifeTime = 100;
                    Eff.SetBinding(Boss, true);
                    Eff.AsBackground = true;
                    Eff.MyStart();
                }
            }

            base.Init();
        }
        public override void Ctrl()
        {
            base.Ctrl();
            // Decelerating by 0.2 from 9, speed would drop below 0.5 after about 43 steps. The
            // floor keeps the picture moving until the acceleration turns positive at step 90.
            if (Velocity < 0.5f)
                Velocity = 0.5f;
            if (Time == 90)
                Accelerate = 0.1f;
            if (Time == 110)
            {
                TransparentVelocity = -10f;
            }

            // True at steps 2, 12, 22 and 32, which gives four afterimages bound to this picture
            // that fade by 3 per step.
            if (Time < 40 && Time % 10 == 2)
            {
                BaseEffect Eff = ObjectManager.Instance.Generate_BaseEffect(new Vector2(0, 0));
                Eff.AsBackground = true;
                Eff.LifeTime = 200;
                Eff.OutsideRegion = 500;
                Eff.TxtureObject = TxtureObject;
                Eff.AngleWithDirection = false;
                Eff.AngleDegree = 90;
                Eff.Transparent = 150;
                Eff.TransparentVelocity = -3;
                Eff.ScaleVelocity = 0.01f;
                Eff.SetBinding(this);
                Eff.MyStart();
            }
        }
    }
}
