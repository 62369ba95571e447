// Stand-in for SLua: the project names its namespace in using lines only, so the namespace is all there is.
namespace SLua
{
    sealed class NamespaceMark { }
}
