// Named by using directives (BossFrenio.cs); nothing in it is used.
namespace Shooting.Planes.Helper
{
}
