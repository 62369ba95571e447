// Stand-in for SLua: the project names the namespace in using lines only.
namespace SLua
{
    internal static class Namespace { }
}
