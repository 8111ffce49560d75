using Shooting.Interface;

namespace Shooting.Planes.Effect
{
    /// <summary>
    /// The stage-clear bonus: MyStart adds Bonus to the score and shows it in the object's
    /// number sprites for LifeTime ticks.
    /// </summary>
    public class ClearBonus : BaseEffect
    {
        public long Bonus;

        public override void Init()
        {
            base.Init();
            LifeTime = 300;
            MyPlane.Score += Bonus;
            GetComponent<BaseTextImage>().Num = Bonus;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Fades out over the last 50 ticks.
            if (Time == LifeTime - 50)
            {
                TransparentVelocity = -255 / 50f;
            }
        }
    }
}
