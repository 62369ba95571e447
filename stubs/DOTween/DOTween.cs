// Stand-in for DOTween: the project names its namespace in using lines only, so the namespace is all there is.
namespace DG.Tweening
{
    sealed class NamespaceMark { }
}
