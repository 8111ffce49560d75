namespace Shooting.Planes.CS
{
    /// <summary>
    /// A pattern bullet made for one use (the special bullets): destroyed when disposed, never
    /// pooled.
    /// </summary>
    public class BaseBullet_CS_NoCathe : BaseBullet_CS
    {
        public BaseBullet_CS_NoCathe()
        {

        }

        protected override bool Pooled
        {
            get { return false; }
        }
    }
}
