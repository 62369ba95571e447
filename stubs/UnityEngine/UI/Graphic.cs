// Stand-in for UnityEngine.UI's graphics (Graphic, Image, RawImage, Text): plain state, nothing drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Holds colour, material, sprite and text as plain state without building any mesh, and a
    /// Text's preferredHeight is its line count times fontSize times 1.2, unlike Unity, which
    /// measures from the font.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        protected virtual void UpdateGeometry() { }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;

        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [System.NonSerialized] TextGenerator generator, layout;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public int fontSize { get; set; } = 14;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }

        public TextGenerator cachedTextGenerator { get { return generator ?? (generator = new TextGenerator()); } }
        public TextGenerator cachedTextGeneratorForLayout { get { return layout ?? (layout = new TextGenerator()); } }

        public virtual float preferredWidth
        {
            get { return cachedTextGeneratorForLayout.Populate(text, fontSize, rectTransform.rect, false); }
        }

        public virtual float preferredHeight
        {
            get
            {
                var g = cachedTextGeneratorForLayout;
                g.Populate(text, fontSize, rectTransform.rect, horizontalOverflow == HorizontalWrapMode.Wrap);
                return g.lineCount * fontSize * 1.2f;
            }
        }

        protected override void UpdateGeometry()
        {
            cachedTextGenerator.Populate(text, fontSize, rectTransform.rect, horizontalOverflow == HorizontalWrapMode.Wrap);
        }
    }
}
