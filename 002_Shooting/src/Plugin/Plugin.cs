// Named by using directives (`using PFunc = Plugin;` in Shooting.cs and BaseMyPlane2.cs); nothing in it is used.
namespace Plugin
{
}
