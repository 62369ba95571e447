/*
 * UISprite is an Image whose sprite is cut by name from a UIAtals. Setting spriteName asks the
 * atlas for a Sprite over its texture and for the matching SpriteData, then stores both along with
 * mSpriteName. Awake replays the saved mSpriteName through that setter, so a serialized name is
 * applied on load. FitByWidth scales height from the stored SpriteData rect. The CreateSprite
 * helpers clone or build a UISprite under a parent at unit scale and zero local position.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISprite : Image {
    public UIAtals mAtlas;
    public string mSpriteName;
    public SpriteData spriteData = new SpriteData();
    #region - Image-UIAtlas data
    bool isCreate = true;
    public UIAtals atlas
    {
        get
        {
            return mAtlas;
        }
        set
        {
            // Null is ignored, so the atlas cannot be cleared through this property.
            if (value != null)
            {
                mAtlas = value;
            }
        }
    }

    public string spriteName
    {
        get
        {
            if (atlas == null || spriteData==null)
            {
                return string.Empty;
            }
            return spriteData.name;
        }
        set
        {
                // A null or empty name leaves sprite, spriteData and mSpriteName unchanged;
                // otherwise atlas must already be set, as it is used without a check.
                if (!string.IsNullOrEmpty(value))
                {
                Sprite sprite = atlas.GetSpriteByID(value);
                if(sprite!=null){
                      this.sprite = atlas.GetSpriteByID(value);
                }
              
                    // spriteData is replaced even when no Sprite was made, so FitByWidth uses
                    // whatever the atlas returns for this name.
                    spriteData = atlas.GetSpriteData(value);
                mSpriteName = value;
                }
        }
    }
    #endregion

    #region  - image-UIAtlas reflex funcs
    public int FitByWidth(float width)
    {
        int height = 0;
        this.SetNativeSize();
        // With a 200x100 rect and width 300, height becomes 150 and sizeDelta (300,150). If width
        // equals the rect width, the native size stays and 0 is returned.
        if (width != spriteData.rect.width)
        {
            height = Mathf.RoundToInt(spriteData.rect.height * width / spriteData.rect.width);
            Vector2 size = new Vector2(width, height);
            rectTransform.sizeDelta = size;
        }
        return height;

    }

    public static UISprite CreateSprite(Transform parent, UISprite spObj = null)
    {
        GameObject gameObj = null;
        UISprite sp = null;
        if (spObj != null)
        {
            gameObj = Object.Instantiate(spObj.gameObject) as GameObject;
            sp = gameObj.GetComponent<UISprite>();
        }
        else
        {
            gameObj = new GameObject();
            sp = gameObj.AddComponent<UISprite>();
        }
        gameObj.name = "UISprite";
        gameObj.transform.parent = parent;
        gameObj.transform.localScale = Vector3.one;
        gameObj.transform.localPosition = Vector3.zero;
        return sp;
    }

    public static UISprite CreateSprite(UISprite sp, Transform parent)
    {
        GameObject gameObj = Object.Instantiate(sp.gameObject) as GameObject;
        gameObj.name = "UISprite";
        gameObj.transform.parent = parent;
        gameObj.transform.localScale = Vector3.one;
        gameObj.transform.localPosition = Vector3.zero;
        UISprite usp = gameObj.GetComponent<UISprite>();
        return usp;
    }
    #endregion

    public void Start()
    {
        base.Start();
    }

    public void Awake()
    {
        if (!string.IsNullOrEmpty(mSpriteName))
        {
            // Runs the serialized name through the setter to rebuild sprite and spriteData.
            spriteName = mSpriteName;
           
        }
    }

}
