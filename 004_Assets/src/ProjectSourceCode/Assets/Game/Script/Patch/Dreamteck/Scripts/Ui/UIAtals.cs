using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// UIAtlas 为继承TexturePacker的每个 Atlas 都需要有一个UIAtlas 组件
/// UIAtlas 一旦建立，就绑定了所创建的所需纹理，以及该纹理上的所切sprite信息
/// 方便以后引用，而不是做成独立的物体。 UIAtlas 建立一次，可在多处使用
/// </summary>
public class UIAtals : MonoBehaviour
{
    public Texture2D tex;
    public TextAsset textAsset;
    public List<SpriteData> sprites;// sprites 是对纹理上的切分
    [HideInInspector]
    public string cfg;
    /// <summary>
    /// 读取UIAtlas
    /// </summary>
    public List<SpriteData> Sprites
    {
        get
        {
            if (sprites == null||sprites.Count == 0)
            {
               
                sprites = InitSprites();
            }
            return sprites;
        }
    }
	/// <summary>
	/// 解析JSON文件 ,并不是以剪去空白的Atlas为准，应该说以可以取到的实际sprite数目为准，
    /// 其对应的Atlas也在spritedata中
	/// </summary>
	/// <returns>The sprites.</returns>
    List<SpriteData> InitSprites()
    {
        if (string.IsNullOrEmpty(cfg) == false)
        {
            //------------------------------------------------基于JSON文件读配置的做法
            var fontCfg = Models.FromJson<FontCfg>(cfg);
            var hashs = fontCfg.frames;
            List<SpriteData> list = new List<SpriteData>();
            int k = 0;
            foreach (var pngName in hashs.Keys)
            {
                var spData = new SpriteData();
                var img = hashs[pngName];
            
                spData.name = Path.GetFileNameWithoutExtension(pngName);
                spData.rect = new Rect(img.frame.x, tex.height - img.frame.y - img.frame.h, img.frame.w, img.frame.h);
                list.Add(spData);
            }
            return list;
        }
        return new List<SpriteData>();
    }
	/// <summary>
	/// 传入自动生成的string name ,得以到合适的sprite
	/// </summary>
	/// <returns>The sprite by I.</returns>
	/// <param name="name">Name.</param>
    public Sprite GetSpriteByID(string name)
    {
        var spData = GetSpriteData(name);
        if (spData == null)
        {
            return null;
        }
        return Sprite.Create(tex, spData.rect, new Vector2(0.5f, 0.5f));
    }
    /// <summary>
    /// 传入index得到对应Sprite
    /// </summary>
    /// <returns>The sprite by I.</returns>
    /// <param name="index">index.</param>
    public Sprite GetSpriteByID(int index)
    {
        var spData = GetSpriteData(index);
        return GetSpriteByID(spData.name);
    }
    /// <summary>
    /// 得到对应的SpriteData
    /// </summary>
    /// <returns>The sprite data.</returns>
    /// <param name="name">Name.</param>
    public SpriteData GetSpriteData(string name)
    {
        var spData = Sprites.Find(m => m.name == name);
        if (spData == null)
        {
            return new SpriteData();
        }
        return spData;
    }
    /// <summary>
    /// 传入索引得到对应SpriteData
    /// </summary>
    /// <returns>The sprite data.</returns>
    /// <param name="index">Index.</param>
    public SpriteData GetSpriteData(int index)
    {
        SpriteData sp = Sprites[index];
        return GetSpriteData(sp.name);
    }
	/// <summary>
	/// 按照名字前缀 查询并筛选 若干 个SpriteData返回
	/// </summary>
	/// <returns>The sprite datas.</returns>
	/// <param name="prefix">Prefix.</param>
    public List<SpriteData> FindSpriteDatas(string prefix)
    {
        return Sprites.FindAll(m => m.name.StartsWith(prefix));
    }
    /// <summary>
    /// 得到所要的不包括UI优先级的Sprite
    /// </summary>
    /// <returns>The base sprites.</returns>
    public List<SpriteData> GetBaseSprites()
    {
        List<SpriteData> sps = new List<SpriteData>();
        if (Sprites != null)
        {
            for (int i = 0; i < Sprites.Count; i++)
            {
                SpriteData sp = Sprites[i];
                string[] strs = sp.name.Split('-');
                if (strs.Length <= 1)
                {
                    sps.Add(sp);
                }
            }
        }
        return sps;
    }

}

	/// <summary>
	/// Sprite data.
    /// SpriteaData 即为自动生成出来的Sprite
	/// </summary>
public class SpriteData
{
	//****************  Post Mark  ****************//
	//面板界面上无法直接输入 name 字段，因此就需要我们去寻求别的途径了
	//相比于诸多赋值，原先自动生成的Json字段包括：rotated , trimmed ,
	//sourceSize ,spriteSourceSize 等，使用了其中的frame , sourceSize
	//值包括:x , y , w , h ,但看似只给 rect 赋值了，但事实上，sprite
	//可以辨认的即这个矩形范围，剩下的属性工具，即TexturePacker和ＪＳＯＮ
	//Editor的工作。
    public string name = string.Empty;
    public Rect rect;

}
