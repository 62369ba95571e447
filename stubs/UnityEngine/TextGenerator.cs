// Stand-in for UnityEngine.TextGenerator and the text layout types: a plain monospace layout
// (half a font size per Latin character, a whole one otherwise, lines 1.2 font sizes high).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }

    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public float height;
    }

    public class TextGenerator
    {
        readonly List<UIVertex> vertList = new List<UIVertex>();
        readonly List<UILineInfo> lineList = new List<UILineInfo>();

        public IList<UIVertex> verts { get { return vertList; } }
        public IList<UILineInfo> lines { get { return lineList; } }
        public int lineCount { get { return lineList.Count; } }
        public int characterCount { get; private set; }
        public Rect rectExtents { get; private set; }

        /// <summary>Lays text out in rect (wrapping at its width when wrap), four vertices per character.</summary>
        internal float Populate(string text, int fontSize, Rect rect, bool wrap)
        {
            vertList.Clear();
            lineList.Clear();
            text = text ?? "";
            float h = fontSize * 1.2f, x = 0f, y = 0f, width = 0f;
            lineList.Add(new UILineInfo { startCharIdx = 0, height = h });
            for (int i = 0; i < text.Length; i++)
            {
                var c = text[i];
                float w = c == '\n' ? 0f : c < 128 ? fontSize * 0.5f : fontSize;
                // Lines break only on newlines and width. Nothing checks rect.height, so every
                // line is kept, whereas Unity with VerticalWrapMode.Truncate drops the lines below
                // the rect.
                if (c == '\n' || (wrap && x > 0f && x + w > rect.width))
                {
                    x = 0f;
                    y -= h;
                    lineList.Add(new UILineInfo { startCharIdx = c == '\n' ? i + 1 : i, height = h });
                }
                foreach (var p in new[] { new Vector2(x, y), new Vector2(x + w, y), new Vector2(x + w, y - fontSize), new Vector2(x, y - fontSize) })
                    vertList.Add(new UIVertex { position = new Vector3(rect.x + p.x, rect.yMax + p.y), color = new Color32(255, 255, 255, 255) });
                x += w;
                width = System.Math.Max(width, x);
            }
            characterCount = text.Length;
            rectExtents = rect;
            // Returns the widest line's width, whereas Unity's Populate takes
            // TextGenerationSettings and returns a success flag.
            return width;
        }
    }
}
