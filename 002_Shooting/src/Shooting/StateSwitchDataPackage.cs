/*
 * Bundles a next-state name, an init flag and stage data for a state switch.
 */
namespace Shooting
{
    public class StateSwitchDataPackage
    {
        public string NextState;
        public bool NeedInit;
        public StageDataPackage SDPswitch;
    }
}
