namespace Shooting.Planes.CS
{
    /// <summary>
    /// An effect fired by a pattern's effect emitter: a sprite that moves like a bullet and runs
    /// its events, but hits nothing.
    /// </summary>
    public class BaseEffect_CS : BaseEffect
    {
        public BaseEffect_CS()
        {

        }

        public override void Shoot()
        {
            EventCtrl();
        }
    }
}
