// Stand-in for Coffee Tween (Mobcast): the project names its namespace in using lines only, so the namespace is all there is.
namespace Mobcast.Coffee.Tween
{
    sealed class NamespaceMark { }
}
