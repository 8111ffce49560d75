/*
 * Holds two constant version label strings.
 */
namespace Shooting
{
    public static class Information
    {
        public const string Version = "ver 1.00";
        public const string RepVersion = "thf 1.00";
    }
}
