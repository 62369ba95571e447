/*
 * Static helpers for UI images and text. Most sprite getters pass a fixed Resources folder to
 * SearchSprite, which joins it to the name and loads the sprite; SearchIcon first maps a numeric
 * name through Icon.GetIconName, then tries rounded ids and then a default file. ShowNumberInfo
 * draws a number digit by digit on a row of child Images, ShowTitleName wraps a name in a
 * rich-text color tag chosen by quality, and DeleteChild destroys a named child.
 */
using UnityEngine;
using Cafe.Model;
using WelvaBex.Login;
using WelvaBex.UI.Controls;
using Cafe;
using System;
using System.Collections.Generic;		// 默认调用的命名空间
using System.Linq;						// 自动添加的Linq命名空间		 
using System.IO;

using UnityEngine.UI;

/// <summary>
/// 显示数字的类型
/// </summary>
public enum NumberType
{
    LevelNum,
    FightPower,
    Pk,
    Vip,
}
public class AssetManager : MonoBehaviour {
    /// <summary>图集目录 (ResId 二级编号)</summary>
    public static class AssetEnums
    {
        public const int UI = 51;
    }
    



    public static void DeleteChild(Transform parent,string name)
    {

        // Destroy takes effect at the end of the frame, so the child can still be found until
        // then; when no child matches, nothing happens.
        Transform child = parent.Find(name);
        if (child != null)
        {
            GameObject.Destroy(child.gameObject);
        }
    }



    public static void ShowNumberInfo(Transform grid,int number,NumberType type)
    {
        // Each character of the number gets one child. For 305 on a five-child grid, children 0 to
        // 2 show sprites 3, 0 and 5 and children 3 and 4 are hidden. Digits past the last child
        // are not shown, and a minus sign is looked up as a sprite named -.
        char[] nums = number.ToString().ToCharArray();
        for (int j = 0; j < grid.transform.childCount; j++)
        {



            if (j < nums.Length)
            {
                grid.transform.GetChild(j).gameObject.SetActive(true);
                // Each shown child needs an Image. The type picks the folder: FightPower uses
                // Number/, LevelNum uses LevelNumber/, Pk uses PkNumber/ and Vip uses Vip/.
                switch (type)
                {
                    case NumberType.FightPower:
                        grid.transform.GetChild(j).GetComponent<Image>().sprite = GetFpSprite(nums[j].ToString());
                        break;
                    case NumberType.LevelNum:
                        grid.transform.GetChild(j).GetComponent<Image>().sprite = GetLevelSprite(nums[j].ToString());
                        break;

                    case NumberType.Pk:
                        grid.transform.GetChild(j).GetComponent<Image>().sprite = GetPkSprite(nums[j].ToString());
                        break;
                    case NumberType.Vip:
                        grid.transform.GetChild(j).GetComponent<Image>().sprite = GetVipSprite(nums[j].ToString());
                        break;
                }
             
            }
            else
            {
                grid.transform.GetChild(j).gameObject.SetActive(false);
            }
        }


    }

  


    private static Sprite GetVipSprite(string name)
    {
        Sprite texture = SearchSprite("Vip/", name);

        return texture;
    }





  

    /// <summary>
    /// obj must carry an Image; its sprite becomes null when Texture/name does not exist.
    /// </summary>
    public static void ChangeObjImage(GameObject obj, string name)
    {
        Sprite texture = SearchSprite("Texture/", name);
        obj.GetComponent<Image>().sprite = texture;
      
    }

    public static Sprite GetLevelSprite(string name)
    {
        Sprite texture = SearchSprite("LevelNumber/", name);

        return texture;
    }



    public static Sprite GetLevelInfoSprite(string name)
    {
        Sprite texture = SearchSprite("Icon/Level/", name);

        return texture;
    }


    /// <summary>
    /// 获取战力的Sprite
    /// </summary>
    public static Sprite GetFpSprite(string name)
    {
        Sprite texture = SearchSprite("Number/", name);

        return texture;
    }

    public static Sprite GetPkSprite(string name)
    {
        Sprite texture = SearchSprite("PkNumber/", name);

        return texture;
    }

    /// <summary>
    /// 获取属性图标的Sprite
    /// </summary>
    public static Sprite GetAttrSprite(string name)
    {


        Sprite texture = SearchSprite("Attribute/", name);

        return texture;
    }


    /// <summary>
    /// 获取宠物的Sprite
    /// </summary>
    public static Sprite GetPetSprite(string name)
    {
        Sprite texture = SearchSprite("Pet/", name);


        return texture;
    }


    public static Sprite SearchSprite(string path, string name)
    {
        // The callers' folders end in /, so Path.Combine adds no separator: Number/ and 7 give
        // Number/7. Resources.Load returns null when no sprite is there.
        Sprite object_tx = Resources.Load<Sprite>(Path.Combine(path, name));
        return object_tx;
    }




    public static Sprite SearchIcon(string path, string name)
    {
        Sprite object_tx = null;

        int iconId = 0;
        // A name that is not an integer leaves iconId at 0.
        int.TryParse(name, out iconId);

        name = Icon.GetIconName(iconId);
        object_tx = Resources.Load<Sprite>(Path.Combine(path, name));

        // For 1234 the tries are GetIconName(1234), then 1230, then 1200, then 0.png. The first
        // sprite found is returned, or null if none is found.
        if (object_tx == null)
        {
            name = (((int)iconId) / 10 * 10).ToString();
            object_tx = Resources.Load<Sprite>(Path.Combine(path, name));
        }

        if (object_tx == null)
        {
            name = (((int)iconId) / 100 * 100).ToString();
            object_tx = Resources.Load<Sprite>(Path.Combine(path, name));
        }

        if (object_tx == null)
        {
            name = "0.png";
            object_tx = Resources.Load<Sprite>(Path.Combine(path, name));
        }

        return object_tx;
    }


    private static GameObject loadRes(string src)
    {
        return Resources.Load<GameObject>(Path.Combine("GUI/", src));
    }

    public static void SetBarrageAni(string info, Text txt = null)
    {
        return;
     
    }

    public static string ShowTitleName(string _name, ItemQuality quality)
    {
        // Passes the quality's numeric value to the uint overload.
        return ShowTitleName(_name, (uint)quality);    
    }

    public static string ShowTitleName(string _name, uint quality)
    {
        string _labName = string.Empty;
        // Qualities 1 to 5 each get their own color, while 0 and values above 5 get the same color
        // as 1. Every result ends with a space.
        switch (quality)
        {
            case 1: _labName = "<color=#fbfbf3>" + _name + "</color> "; break;
            case 2: _labName = "<color=#65ff82>" + _name + "</color> "; break;
            case 3: _labName = "<color=#86d6ff>" + _name + "</color> "; break;
            case 4: _labName = "<color=#df7eff>" + _name + "</color> "; break;
            case 5: _labName = "<color=#ff993e>" + _name + "</color> "; break;
            default: _labName = "<color=#fbfbf3>" + _name + "</color> "; break;
        }
        return _labName;   
    }

   
    /// <summary>
    /// 剧情头像
    /// </summary>
    public static Sprite GetDialogIcon(string name)
    {
        Sprite texture = SearchSprite("DialogIcon/", name);

        return texture;
    }

    /// <summary>
    /// 聊天头像
    /// </summary>
    public static Sprite GetChatIcon(string name)
    {
        Sprite texture = SearchSprite("Chat/", name);

        return texture;   
    }

    public static Sprite GetSkillIcon(string name)
    {
        // Goes through SearchIcon, so numeric skill names get the rounded-id fallbacks.
        Sprite texture = SearchIcon("Skill/", name);

        return texture; 
    }

    public static Sprite GetPartIcon(string name)
    {
        Sprite texture = SearchSprite("Icon/Part/", name);

        return texture; 
    }




    public static void OpenWinPanel(int time)
    {
    }

    /// <summary>
    /// 打开聊天
    /// </summary>
    public static void OpenChatPanel(RoleID roleid)
    {
        // Nothing is opened for the local player's own role.
        if (roleid == RoleSystem.MyId)
        {
            return;
        }
        
    }




    public static void OpenFailPanel()
    {
    }

    /// <summary>
    /// 弹幕背景框移动
    /// </summary>
    private static void MoveBarrageAni(float obj)
    {
        // moveObj must be set before this runs; obj becomes its local x, with y and z at 0.
        moveObj.transform.localPosition = new Vector3(obj, 0, 0);
    }

    static GameObject moveObj;
}
