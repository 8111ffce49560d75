namespace Shooting.Planes.Effect
{
    /// <summary>
    /// The clear bonus of the Touhou stages' prefab.
    /// </summary>
    public class ClearBonus_Touhou : ClearBonus
    {
    }
}
