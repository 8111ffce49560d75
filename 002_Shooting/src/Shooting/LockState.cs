/*
 * Defines a three-way state: locked, or else switched on or off.
 */
namespace Shooting
{
     public enum LockState
    {
        Locked, On, Off
    }
}
