// Stand-in for AVPro Video: the project names its namespace in using lines only, so the namespace is all there is.
namespace RenderHeads.Media.AVProVideo
{
    sealed class NamespaceMark { }
}
