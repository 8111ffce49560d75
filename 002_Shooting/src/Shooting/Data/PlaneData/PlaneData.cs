// Named by using directives (MenuStageSelectA.cs); nothing in it is used.
namespace Shooting.Data.PlaneData
{
}
