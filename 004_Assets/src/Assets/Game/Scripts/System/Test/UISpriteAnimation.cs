/*
 * Plays a frame animation on a UISprite by cycling through every atlas sprite that shares its
 * name's prefix before '-', ordered by the number after '-'. InitAnimation must run first: it
 * collects and sorts the frames and sets the frame length, and Update then uses these to advance
 * and wrap the frame index. The comparers supply that numeric order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 [RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
    public int framePerSec = 5;
    private int frame;
    private float time;
    // 精灵名的格式为 前缀-序号
    public string spritePrefix = string.Empty;
    //数据文件
    private List<SpriteData> spData = new List<SpriteData>();
    //被控制对象
    private UISprite spr;
    private float frameLen;
    private List<Sprite> spList = new List<Sprite>();
    void Start()
    {
     
    }

    /// <summary>
    /// 独立更新sprite 动态效果，对帧数核算
    /// </summary>
    public void Update()
    {
        // With zero or one frame there is nothing to cycle.
        if (spData == null || spData.Count <= 1)
        {
            return;
        }

        time += Time.deltaTime;
        if (time >= frameLen)
        {
            frame++;
            if (frame >= spData.Count)
            {
                frame = 0;
            }
            spr.spriteName = spData[frame].name;
            // time is reset to zero rather than reduced by frameLen, so the time beyond one frame
            // is dropped.
            time = 0;
        }

    }
	/// <summary>
	/// 初始化特效， 传入参数prefix=spr.spriteName，sp从UISprite取自己依附物体的spriteName 截取'-'前一段
	/// 获得前缀 ,找出同前缀的帧并按序号排序
	/// </summary>
	/// <param name="prefix">Prefix.</param>
	public void InitAnimation(string prefix)
    {
        if (spr == null)
        {
            spr = transform.GetComponent<UISprite>();
        }
        // Rebuilding is skipped when prefix equals the cached prefix and frames already exist. The
        // prefix actually used comes from the sprite's current name, not from this argument.
        if (prefix == spritePrefix && spData.Count > 1)
        {
            return;
        }
        // 'smile-3' yields the prefix 'smile'; a name without '-' is used whole.
        string[] strs = spr.spriteName.Split('-');
        if (strs.Length > 0)
        {
            spritePrefix = strs[0];
        }
        if (spr.atlas == null)
        {
            spritePrefix = string.Empty;
            return;
        }
        spData = spr.atlas.FindSpriteDatas(spritePrefix);
        spData.Sort(new SpriteDataComparer());
        spList = new List<Sprite>();
        spr.spriteName = spData[0].name;
        // At 30 frames per second each frame lasts about 0.033 s.
        frameLen = 1f / framePerSec;        
    }
}
public class SpriteDataComparer : IComparer<SpriteData>
{
    public int Compare(SpriteData x, SpriteData y)
    {
        string[] xStr = x.name.Split('-');
        // Names without '-' sort as 0; suffixes compare as numbers, so 'a-2' precedes 'a-10'.
        int xIndex = xStr.Length > 1 ? xStr[1].ToInt32() : 0;
        string[] yStr = y.name.Split('-');
        int yIndex = yStr.Length > 1 ? yStr[1].ToInt32() : 0;
        return xIndex.CompareTo(yIndex);
    }
}

public class SpriteDataComparerByFront : IComparer<SpriteData>
{
    private int index;
    private char split;
    public SpriteDataComparerByFront()
    {

    }
    /// <summary>
    /// index selects which split part is compared; the parameterless constructor leaves index 0 and
    /// split '\0'.
    /// </summary>
    public SpriteDataComparerByFront(int index, char split)
    {
        this.index = index;
        this.split = split;
    }
    public int Compare(SpriteData x, SpriteData y)
    {
        string[] xStr = x.name.Split(split);
        int xIndex = xStr.Length > index ? xStr[index].ToInt32() : 0;
        string[] yStr = y.name.Split(split);
        int yIndex = yStr.Length > index ? yStr[index].ToInt32() : 0;
        return xIndex.CompareTo(yIndex);
    }
}
