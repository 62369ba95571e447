// Stand-in for UnityEngine's asset types (textures, sprites, materials, meshes, text and audio):
// blank data, nothing is drawn or heard.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        /// <summary>
        /// Does nothing here. Unity returns the texture to its pool of temporaries.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name };
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader == null ? "" : shader.name; this.shader = shader; }

        public Shader shader { get; set; }

        public Color color { get; set; } = Color.white;
    }

    public class Mesh : Object { }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
        /// <summary>
        /// Encodes text as UTF-8 here. Unity's TextAsset gives the asset's raw file bytes, which
        /// can differ for binary data.
        /// </summary>
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
