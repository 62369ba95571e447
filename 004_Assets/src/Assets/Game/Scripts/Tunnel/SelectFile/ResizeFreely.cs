//
// file: ResizeFreely.cs
// desc: 治理简单版Text
//
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResizeFreely : Text {

    [SerializeField]
    ResizeType mType;
    float width;
    float height;
    [SerializeField]
    float mMaxWidth;
    [SerializeField]
    float mMaxLine;
    [SerializeField]
    public bool mAutoPage;
    [SerializeField]
    float mMaxHeight;
    public RectTransform mFillContent;

    [SerializeField]
    float left;//内容居中需要设置border值
    [SerializeField]
    float right;
    [SerializeField]
    float top;
    [SerializeField]
    float bottom;
    //-----------------------模拟多页Text
    int index;
    [SerializeField] float mTime;
    List<string> contentGroup;
    string currentContent;
    float setHeight;
    Color textColor;
    Action onComplete;
    void Awake()
    {
        contentGroup = new List<string>();
        textColor = this.color;
    }
    void Start()
    {
        ReSize();
        isResize = false;
    }
    void Update()
    {
    }
    bool isResize = true;
    public string Text
    {
        get
        {
            return this.m_Text;
        }
        set
        {
            this.text = value;
            isResize = true;
            ReSize();
        }

    }

#if UNITY_EDITOR
    [ContextMenu("Debug")]
    void SetFillHeight()
    {
        var target = this.transform.parent.GetComponent<RectTransform>();
        this.ReSize();
        var height = this.GetComponent<RectTransform>().sizeDelta.y;
        target.sizeDelta = new Vector2(target.sizeDelta.x, height);
    }
#endif
    public void ReSize()
    {
        //-----必须先设置好宽高，因为拓展了长和高，预设不能有任何特殊设置，不能有fit控件等
        Vector2 sizeDelta = this.GetComponent<RectTransform>().sizeDelta;
        LayoutElement element = this.GetComponent<LayoutElement>();
        if (mType == ResizeType.resizeHeight && mAutoPage)
        {
            if (mMaxHeight > 0)
            {
                if (!Application.isPlaying)
                {
                    sizeDelta.y = mMaxHeight;
                    if (element == null)
                        this.GetComponent<RectTransform>().sizeDelta = sizeDelta;
                    else element.preferredHeight = sizeDelta.y;

                    if (element != null)
                    {
                        element.preferredHeight = mMaxHeight;
                    }
                    this.verticalOverflow = VerticalWrapMode.Truncate;
                    SetContentSize();
                    return;
                }
                else if (isResize)
                {
                    InitContentGroup(text);
                    isResize = false;
                }


            }
            return;
        }
        if (mType == ResizeType.resizeFreely)
        {
            if (mMaxWidth == 0)
                this.horizontalOverflow = HorizontalWrapMode.Overflow;
            else
                this.horizontalOverflow = HorizontalWrapMode.Wrap;
            this.verticalOverflow = VerticalWrapMode.Truncate;
            if (mMaxWidth > 0 && this.preferredWidth > mMaxWidth)
            {
                sizeDelta.x = mMaxWidth;
            }
            else
            {
                sizeDelta.x = this.preferredWidth;
            }
        }
        else if (mType == ResizeType.resizeHeight)
        {
            this.UpdateGeometry();
            var gen = this.cachedTextGenerator;
            this.horizontalOverflow = HorizontalWrapMode.Wrap;
            if (mMaxLine == 0)
                this.verticalOverflow = VerticalWrapMode.Overflow;
            else
                this.verticalOverflow = VerticalWrapMode.Truncate;
            if (mMaxLine > 0 && gen.lineCount >= mMaxLine)
            {
                var rect = gen.rectExtents;
                float scale = this.transform.GetComponent<RectTransform>().sizeDelta.y / rect.height;
                var lines = gen.lines;
                setHeight = 0;
                for (int i = 0; i < lines.Count; i++)
                {
                    if (i < mMaxLine)
                    {
                        setHeight += lines[i].height * scale;
                    }
                }
                sizeDelta.y = setHeight;
            }
            else
            {
                sizeDelta.y = this.preferredHeight;
            }
        }
        if (element != null)
        {
            element.preferredHeight = sizeDelta.y;
        }
        else
        {
            this.GetComponent<RectTransform>().sizeDelta = sizeDelta;
        }

    }
    /// <summary>
    /// 给ContentGroup赋值
    /// </summary>
    /// <param name="str"></param>
    void InitContentGroup(string str)
    {

        horizontalOverflow = HorizontalWrapMode.Wrap;
        verticalOverflow = VerticalWrapMode.Overflow;
        UpdateGeometry();

        var gen = cachedTextGenerator;
        if (gen.characterCount == 0)
        {
            gen = cachedTextGeneratorForLayout;
        }
        var lines = gen.lines;

        int count = 0;
        string lastStr = string.Empty;
        var rect = gen.rectExtents;
        var size = GetComponent<RectTransform>().sizeDelta;
        var com = GetComponent<LayoutElement>();
        if (com != null)
        {
            size.x = com.preferredWidth;
            size.y = com.preferredHeight;
        }
        string prefix = string.Empty;
        int contentIndex = 0;
        text = string.Empty;
        for (int i = 0; i < lines.Count; i++)
        {

            int currentCharIndex = i;
            int nextCharIndex = i + 1;
            contentGroup.Add(string.Empty);
            var info = lines[i];

            string innerText = string.Empty;
            if (nextCharIndex < lines.Count)
            {
                innerText = str.Substring(info.startCharIdx, lines[i + 1].startCharIdx - info.startCharIdx);
            }
            else
            {
                innerText = str.Substring(info.startCharIdx, str.Length - info.startCharIdx);
            }
            text += innerText;
            if (preferredHeight > mMaxHeight)
            {
                contentGroup[contentIndex] = prefix;
                contentIndex++;
                prefix = innerText;
                text = innerText;
            }
            else
            {
                contentGroup.RemoveAt(contentGroup.Count - 1);
                prefix += innerText;
            }

        }
        lastStr = prefix;
        contentGroup.Add(lastStr);
        verticalOverflow = VerticalWrapMode.Truncate;
        size.y = mMaxHeight;
        if (com == null)
        {
            GetComponent<RectTransform>().sizeDelta = size;
        }
        else
        {
            com.preferredWidth = size.x;
            com.preferredHeight = size.y;
        }
        SetCurrentContent();
    }
    void SetCurrentContent()
    {
        if (index >= contentGroup.Count)
        {
            index = 0;
            if (onComplete != null)
            {
                onComplete();
                return;
            }
        }
        text = contentGroup[index];
        if (preferredHeight < mMaxHeight)
        {
            var size = GetComponent<RectTransform>().sizeDelta;
            size.y = preferredHeight;
            GetComponent<RectTransform>().sizeDelta = size;
        }
        SetContentSize();
        Loger.Log(preferredHeight);
        index++;
        if (mTime > 0)
        {
            Invoke("SetCurrentContent", mTime);
        }
    }
    public void ResetContent()
    {
        CancelInvoke("SetCurrentContent");
        currentContent = text;
        contentGroup = new List<string>();
        index = 0;
    }

    public void SetContentSize()
    {
        var trans = GetComponent<RectTransform>();
        var size = mFillContent.sizeDelta;
        size.x = trans.sizeDelta.x + left + right;
        size.y = trans.sizeDelta.y + top + bottom;
        mFillContent.sizeDelta = size;
    }

    public void SetText(float clearTime, string value, Action onComplete)
    {

        this.mTime = clearTime;
        this.text = value;
        this.onComplete = onComplete;
        isResize = true;
        ReSize();
    }


}
