// Stand-in for UnityEngine's renderers, lights, text meshes and gizmos: state only, nothing is drawn.
namespace UnityEngine
{
    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public class Renderer : Component
    {
        Material materialValue;

        public bool enabled { get; set; } = true;
        public Material material { get { return materialValue ?? (materialValue = new Material(Shader.Find("Standard"))); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Light : Behaviour { }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// These draw nothing, while Unity draws them in the editor's scene view during
        /// OnDrawGizmos.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Vector3 scale) { }
    }
}
