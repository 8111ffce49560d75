// Named by using directives (StoryActionTouhou00_03.cs); nothing in it is used.
namespace Shooting.Planes.Boss
{
}
