// Stand-in for AVPro Video (RenderHeads.Media.AVProVideo): the project names the namespace in using lines only.
namespace RenderHeads.Media.AVProVideo
{
    internal static class Namespace { }
}
