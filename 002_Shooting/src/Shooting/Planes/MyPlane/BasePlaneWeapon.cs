namespace Shooting.Planes.MyPlane
{
    /// <summary>
    /// The names some planes and options use for the plane and option bases.
    /// </summary>
    public static class BasePlaneWeapon
    {
        public class BaseMyPlane : global::Shooting.Planes.MyPlane.BaseMyPlane
        {
        }

        public class BaseSubPlane : global::Shooting.Planes.MyPlane.BaseSubPlane
        {
        }
    }
}
