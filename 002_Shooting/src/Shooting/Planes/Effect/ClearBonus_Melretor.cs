namespace Shooting.Planes.Effect
{
    /// <summary>
    /// The clear bonus of the Melretor stages' prefab.
    /// </summary>
    public class ClearBonus_Melretor : ClearBonus
    {
    }
}
