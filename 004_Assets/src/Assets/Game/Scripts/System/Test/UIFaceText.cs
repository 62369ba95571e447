/*
 * Renders inline emoticons inside a UGUI Text. Assigned text has each [name] that matches a sprite
 * in m_Atlas replaced by a transparent placeholder character, and an animated UISprite child is
 * placed over that character. GetTrueText rebuilds base.text one character at a time. CreateSprite
 * appends each placeholder and stores its character index in sprDictionary, and SetSprite then
 * regenerates the geometry and centres every sprite on its character through GetCenter.
 * CreateSprite depends on index and indexOffset, so it only works inside a GetTrueText pass, and
 * text that both wraps and truncates bypasses the whole process.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class UIFaceText : Text
{
    [SerializeField] private UIAtals m_Atlas;
    //用来标识表情相关的参数
    private static string perchStart = "<color=#ffffff00><size={0}>天";
    private static string perchEnd = "</size></color>";
    private int lineIndex;
    private float lastY;
    //存储每个表情的<index,后的sprite>
    private Dictionary<int, UISprite> sprDictionary;

    private List<Face> faceList = new List<Face>();
    private string showText = string.Empty;
    /// <summary>
    /// index is where the current '[' lands in base.text; indexOffset is how much longer base.text
    /// has grown than the source so far, so source position i maps to i + indexOffset.
    /// </summary>
    private int index;
    private int indexOffset;
    private string trueContent = string.Empty;
    private string currentLineStr = string.Empty;

    private Vector2 facePosition = new Vector2();
    public override string text
    {
        get
        {
            return base.text;
        }
        set
        {
            // Only the first non-empty value is kept in trueContent; later assignments leave it
            // unchanged.
            if (string.IsNullOrEmpty(trueContent))
            {
                trueContent = value;
            }
            if (horizontalOverflow == HorizontalWrapMode.Wrap && verticalOverflow == VerticalWrapMode.Truncate)
            {
                base.text = value;
                return;
            }
            Loger.Log("Text");
            GetTrueText(value);
        }
    }

    /// <summary>
    /// 取得指定字符在文本中的中心位置
    /// </summary>
    /// <returns>The center.</returns>
    /// <param name="index">Index.</param>
    private Vector3 GetCenter(int index)
    {
        // Regenerates so cachedTextGenerator matches the current base.text before its vertices are
        // read.
        this.UpdateGeometry();
        var gen = cachedTextGenerator;
        var rect = gen.rectExtents;

        // Maps generator coordinates onto the RectTransform by the per-axis ratio of sizeDelta to
        // the generator extents.
        var scaleX = this.rectTransform.sizeDelta.x / rect.width;
        var scaleY = this.rectTransform.sizeDelta.y / rect.height;
        var uiverts = gen.verts;
        // Each character owns four vertices starting at index*4; vertices 0 and 2 serve as
        // opposite corners, and their midpoint is returned.
        var upperLeft = new Vector3(uiverts[index * 4].position.x * scaleX, uiverts[index * 4].position.y * scaleY);
        var lowerRight = new Vector3(uiverts[index * 4 + 2].position.x * scaleX, uiverts[index * 4 + 2].position.y * scaleY);
        return Vector3.Lerp(upperLeft, lowerRight, 0.5f);
    }
    /// <summary>
    ///取得真实文本，返回[",1]，得到索引每个sprite名字
    /// </summary>
    /// <returns>The true text.</returns>
    /// <param name="str">String.</param>
    private string GetTrueText(string str)
    {
        currentLineStr = string.Empty;
        lineIndex = 1;
        facePosition = new Vector2(-this.rectTransform.sizeDelta.x / 2, 0);
        lastY = 0;
        // Sprites from the previous assignment are destroyed, so each assignment rebuilds all
        // emoticon children.
        var sprs = transform.GetComponentsInChildren<UISprite>();
        if (sprs != null)
        {
            for (int i = 0; i < sprs.Length; i++)
            {
                Destroy(sprs[i].gameObject);
            }
        }
        sprDictionary = new Dictionary<int, UISprite>();
        char[] chars = str.ToCharArray();
        string backStr = string.Empty;
        base.text = string.Empty;
        char perch = '\0';
        string spriteName = string.Empty;
        index = 0;
        indexOffset = 0;
        for (int i = 0; i < chars.Length; i++)
        {
            char s = chars[i];
            if (perch == '[')
            {
                if (s == ']')
                {
                    CreateSprite(spriteName);
                    spriteName = string.Empty;
                    perch = '\0';
                }
                else
                {
                    spriteName += s.ToString();
                    // A second '[' before ']' writes the captured characters, including that '[',
                    // as plain text and restarts capture at that position.
                    if (s == '[')
                    {
                        index = i + indexOffset;
                        base.text += spriteName;
                        spriteName = string.Empty;
                    }
                }
            }
            else if (s == '[')
            {
                index = i + indexOffset;
                perch = '[';
                spriteName = string.Empty;
            }
            else
            {
                base.text += s.ToString();
            }
        }
        // An unclosed bracket at the end is written back as '[' plus the captured characters.
        if (perch == '[')
        {
            base.text += perch + spriteName;
            perch = '\0';
            spriteName = string.Empty;
        }
        SetSprite();
        return backStr;
    }
	/// <summary>
	/// 传入生成的每一个字符， 第一个容纳首行，其余为对应表情所在行的索引
	/// </summary>
	/// <returns>Sprite.</returns>
    void SetSprite()
    {
        this.UpdateGeometry();
        var gen = cachedTextGenerator;
        var uiverts = gen.verts;
        if (sprDictionary != null)
            foreach (var id in sprDictionary.Keys)
            {
                var spr = sprDictionary[id];
                Loger.Log(id);
                // Keys point one past the placeholder character, hence id - 1.
                spr.transform.localPosition = GetCenter(id - 1);
                var anim = spr.gameObject.AddComponent<UISpriteAnimation>();
                anim.framePerSec = 30;
                anim.InitAnimation(spr.spriteName);
            }
    }
    /// <summary>
    /// 生成表情，在这里调用UISprite
    /// </summary>
    /// <returns>The sprite.</returns>
    /// <param name="spriteName">Sprite name.</param>
    private void CreateSprite(string spriteName)
    {
        SpriteData sp = m_Atlas.GetSpriteData(spriteName);
        // GetSpriteData returns an empty SpriteData for unknown names, so the empty-name check is
        // what rejects them.
        if(sp!=null && !string.IsNullOrEmpty(sp.name)){
        
            var spr = UISprite.CreateSprite(transform, (UISprite)null);

            spr.atlas = m_Atlas;

            spr.spriteName = sp.name;


            // The returned size becomes the placeholder's font size, so the transparent character
            // reserves space for the sprite.
            int size = spr.FitByWidth(fontSize);//居中图片所在的行居中
            spr.rectTransform.pivot = new Vector2(0.5f, 0.5f);
            //index是记录每个[]索引中的，一开始只在文本文字中找index并没有加上新加
            //表情的索引，于是获得最终真实index作为键，经过处理符合的文本，再用索引
            //在内建文本里获得所需的文字坐标数据
            int offset = spriteName.Length + 2;
            string str = string.Format(perchStart, size);
            // realIndex is one past the placeholder character: at size 30 the opening is 27
            // characters, so a '[' at index 5 gives key 32 and SetSprite centres on character 31.
            int realIndex = index + str.Length;
            str += perchEnd;
            // For 'smile' at size 30 the placeholder is 42 characters against the 7 of '[smile]',
            // so later source positions shift by 35.
            indexOffset += str.Length - offset;
            base.text += str;
            sprDictionary.Add(realIndex, spr);
           return;

        }
        // An unknown name is written back unchanged; its length matches the source, so indexOffset
        // needs no change.
        if(sp==null || string.IsNullOrEmpty(sp.name)){
          //  文本框显示源字符串
            base.text += "[" + spriteName + "]";
        }
    }
    /// <summary>
    /// 暂作废，为<size=50>随机建立文本（包含2个换行符）然后返回当前位置
    /// </summary>
    /// <returns>The current rect.</returns>
    /// <param name="index">Index.</param>
    /// <param name="size">Size.</param>
    private Vector2 GetCurrentRect(int index, int size)
    {
        Vector2 pos = new Vector2();
        string str = string.Format("<color=#00000000><size={0}>一</size></color>", size);
        SetText(str);
        return facePosition;
    }

    /// <summary>
    /// Empty override, so resizing does not run the base handling; sprite positions are only
    /// recomputed when text is assigned.
    /// </summary>
    protected override void OnRectTransformDimensionsChange()
    {
    }

	/// <summary>
	/// 暂时作废 ，记录每一次添加不占空间的内容是否换行，
    /// 换行的话更改为另一行 ， 预留的另一行备用作为检测 ，来更新主轴
	/// </summary>
	/// <param name="txt">Raw Text</param>
    public void SetText(string txt)
    {
        // perch keeps the full text so it can be restored after base.text is narrowed to the
        // current line for measuring.
        string perch = base.text + txt;
        base.text += txt;
        this.UpdateGeometry();
        var gen = cachedTextGenerator;
        currentLineStr += txt;
        // A grown line count means txt wrapped: the line restarts with txt, y drops by the last
        // line height and x returns to the left edge.
        if (gen.lineCount > lineIndex)
        {
            currentLineStr = txt;
            lineIndex = gen.lineCount;
            facePosition.y -= lastY;
            facePosition.x = -this.rectTransform.sizeDelta.x / 2;
        }
        base.text = currentLineStr;
        this.UpdateGeometry();
        lastY = preferredHeight;
        // With only the current line set, preferredWidth is that line's width, placing x at its
        // end relative to the centre.
        facePosition.x = preferredWidth - this.rectTransform.sizeDelta.x / 2;
        base.text = perch;
    }
}
