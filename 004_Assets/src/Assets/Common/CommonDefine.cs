/*
 * Static helpers the UI calls to turn game data into displayable assets and text. Most methods
 * build a ResId and load it through ResManager.Current, then convert the result to a Sprite,
 * prefab or RenderTexture. Icon lookup adds a fallback chain, so a missing image falls back to a
 * coarser or default one. Other methods format time and quality-colored names, spread a number's
 * digits across image children, and reparent objects with a reset transform. The rest compute an
 * equipment fight-power value from item prototype stats plus an enhancement bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using WelvaBex.Managers.Res;
using Cafe;
using Cafe.Model;


namespace WelvaBex.Common
{
    public class CommonDefine
    {
        /// <summary>
        /// Shared resource ids and item ids referenced elsewhere; ResId.mk builds a resource key
        /// from three integers.
        /// </summary>
        public static ResId ItemGoodResId = ResId.mk(6, 50, 27);
        // 引导头部
        public static ResId TweenTextResID = ResId.mk(2, 1, 4);

        public static ResId LoginBgMusicResId = ResId.mk(3, 3, 101);
        public static ResId HeroRT = ResId.mk(6, 24, 1);

        public static uint EXPID = 101;	// 经验道具的一个扩展id 
        public static uint LevelClearPropId = 2003; //清空等级道具ID


        /// <summary>
        /// Picks the creation-screen attribute image by occupation; any value not listed gets the
        /// same asset as Swordman.
        /// </summary>
        public static ResId GetCreateRoleAttrResId(Cafe.Model.Occup.ID id)
        {
            switch (id)
            {
                case Cafe.Model.Occup.ID.Swordman:
                    return ResId.mk(7, 15, 2);    //ui/common/initAttribute_xianfa
                case Cafe.Model.Occup.ID.Magic:
                    return ResId.mk(7, 15, 3);     //ui/common/initAttribute_tongkong
                case Cafe.Model.Occup.ID.Fighter:
                    return ResId.mk(7, 15, 1);     //ui/common/initAttribute_zhanshen
                default:
                    return ResId.mk(7, 15, 2);
            }
        }

        /// <summary>
        /// Picks the friend-list icon by occupation; an unlisted occupation falls back to the Magic
        /// icon, not the Swordman one used by GetCreateRoleAttrResId.
        /// </summary>
        public static ResId GetFriendIconByOccupy(Cafe.Model.Occup.ID id)
        {
            switch (id)
            {
                case Cafe.Model.Occup.ID.Swordman:
                    return ResId.mk(7, 14, 2);    //ui/_ChatFriendItemCell__/icon
                case Cafe.Model.Occup.ID.Magic:
                    return ResId.mk(7, 14, 3);     //ui/_ChatFriendItemCell__/icon@2
                case Cafe.Model.Occup.ID.Fighter:
                    return ResId.mk(7, 14, 1);     //ui/_ChatFriendItemCell__/icon@1
                default:
                    return ResId.mk(7, 14, 3);
            }
        }

        /// <summary>
        /// Parses a comma-separated triple such as "7,15,2" into ResId.mk(7, 15, 2); any string
        /// that does not split into exactly three parts yields the built-in default id instead.
        /// Each part is converted by Extension.ToInt32.
        /// </summary>
        public static ResId GetModelResId(string resid)
        {
            ResId id = ResId.mk(1, 1001, 1072);
            string[] strValues = resid.Split(',');
            if (strValues.Length == 3)
            {
                id = ResId.mk(Extension.ToInt32(strValues[0]), Extension.ToInt32(strValues[1]), Extension.ToInt32(strValues[2]));
            }
            return id;
        }
        /// <summary>
        /// 按id读取道具图片_99009
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Sprite GetItemSprite(int id)
        {
            // Item icons come from directory index 54 and share the fallback chain in
            // GetIconSprite.
            return GetIconSprite(id, 54);
        }

        /// <summary>
        /// 获取时间（00:00）
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string GetTime(float time)
        {
            // Splits seconds into whole minutes and leftover seconds, both truncated and
            // zero-padded to two digits: 125.7 gives min 2 and sec 5, and returns "02:05". Minutes
            // are not capped, so 6000 seconds gives "100:00".
            int min = (int)(time / 60);
            int sec = (int)(time - min * 60);
            string m = string.Empty;
            string s = string.Empty;
            if (min < 10)
                m = "0" + min;
            else
                m = min.ToString();
            if (sec < 10)
                s = "0" + sec;
            else
                s = sec.ToString();
            return m + ":" + s;
        }

        public static Sprite GetIcon(ResId id)
        {
            // Loads the asset for the id and converts it to a Sprite, with no fallback of its own.
            return ResManager.Current.LoadAsset(id).LoadSprite();
        }

        /// <summary>
        /// The numeric id is first mapped to an icon name through Icon.GetIconName. That name,
        /// parsed as an integer, becomes the last part of the ResId under directory dirIndex.
        /// </summary>
        public static Sprite GetIconSprite(int id, int dirIndex)
        {
            Sprite spf;
            string iconName = Icon.GetIconName(id);
            // If the name is not a number, TryParse sets id to 0, so the small-id branch loads
            // image index 0 directly.
            int.TryParse(iconName, out id);
            // Ids below 1000 get a single exact lookup; larger ids try progressively coarser
            // variants.
            if (id < 1000)
            {
                spf = ResManager.Current.LoadAsset(ResId.mk(7, dirIndex, id)).LoadSprite();
            }
            else
            {
                spf = ResManager.Current.LoadAsset(ResId.mk(7, dirIndex, id)).LoadSprite();
                int tmpId = 0;
                if (spf == null)
                {
                    // Falls back by dropping the last digit, then the last two: for 12345 the
                    // tries are 12345, 12340 and 12300.
                    tmpId = id / 10 * 10;
                    spf = ResManager.Current.LoadAsset(ResId.mk(7, dirIndex, tmpId)).LoadSprite();
                }
                if (spf == null)
                {
                    tmpId = id / 100 * 100;
                    spf = ResManager.Current.LoadAsset(ResId.mk(7, dirIndex, tmpId)).LoadSprite();
                }
            }
            if (spf == null)
            {
                // Final fallback shared by both branches: image index 0 in the same directory.
                spf = ResManager.Current.LoadAsset(ResId.mk(7, dirIndex, 0)).LoadSprite();
            }

            return spf;
        }

        /// <summary>
        /// 加载自身
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static GameObject AddChild(Transform parent, ResId id)
        {
            // Returns null without instantiating when the prefab cannot be loaded; otherwise the
            // clone is placed under parent at zero local position with unit scale.
            GameObject pefab = ResManager.Current.LoadAsset(id).LoadPrefab();
            if (pefab == null) return null;
            GameObject cell = GameObject.Instantiate(pefab) as GameObject;
            cell.transform.SetParent(parent);
            cell.transform.localPosition = Vector3.zero;
            cell.transform.localScale = Vector3.one;
            // This sets world rotation to identity, not local rotation, so the child ends up
            // unrotated in world space whatever the parent's rotation.
            cell.transform.rotation = Quaternion.Euler(Vector3.zero);
            // 模型被微端打包屏蔽的问题
            Utility.BugFixedShaderLost(cell);
            return cell;
        }

        /// <summary>
        /// 添加自身
        /// 类比上边方法
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static GameObject AddChild(Transform parent, GameObject obj)
        {
            // Same placement as the prefab overload, applied to an existing object without cloning
            // it; a null object returns null before anything is touched.
            if (obj == null) return null;
            obj.transform.SetParent(parent);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.rotation = Quaternion.Euler(Vector3.zero);
            // 模型被微端打包屏蔽的问题
            Utility.BugFixedShaderLost(obj);
            return obj;
        }

        public static int GetNumberParse(float data)
        {
            // Scales by 100 and truncates toward zero: 1.239 gives 123, and -0.5 gives -50.
            float num = data * 100;
            return (int)num;
        }

        public static RenderTexture GetTargetRenderTexture(int id)
        {
            // Render textures live under directory index 50; id selects the texture directly.
            RenderTexture render = ResManager.Current.LoadAsset(ResId.mk(7, 50, id)).LoadRenderTexture();
            return render;
        }

        public static Sprite GetQualitySprite(ItemQuality quality, int dirIndex = 51)
        {
            // Forwards the enum as its underlying number, so both overloads resolve the same
            // asset.
            return GetQualitySprite((uint)quality, dirIndex);
        }

        public static Sprite GetQualitySprite(uint quality, int dirIndex = 51)
        {
            // Quality frames are stored at index quality + 200, so quality 3 loads index 203 in
            // directory 51 unless another dirIndex is passed.
            Sprite sprite = ResManager.Current.LoadAsset(ResId.mk(7, dirIndex, Extension.ToInt32(quality) + 200)).LoadSprite();
            return sprite;
        }

        public static void ShowNumberInfo(Transform grid, int number)
        {
            // Each child of grid shows one digit, left to right, using the digit's value as the
            // image index in directory 12. For example, 407 on five children shows 4, 0 and 7 and
            // hides the last two. Digits beyond the child count are not shown.
            char[] strs = number.ToString().ToCharArray();
            for (int i = 0; i < grid.transform.childCount; i++)
            {
                if (i < strs.Length)
                {
                    grid.transform.GetChild(i).gameObject.SetActive(true);
                    int texturesId = Extension.ToInt32(strs[i].ToString());
                    grid.transform.GetChild(i).GetComponent<Image>().sprite = ResManager.Current.LoadAsset(ResId.mk(7, 12, texturesId)).LoadSprite();
                }
                else
                {
                    grid.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        public static long GetItemFightPower(Item item)
        {
            long fightPower = 0;
            // Equipment slots 1 to 7 all read their enhancement level from slot 10; any other slot
            // value is used for the lookup unchanged.
            uint inventorySlot = item.EquipSlot >= 1 && item.EquipSlot <= 7 ? 10u : item.EquipSlot;

            int enhanceSlot = (int)EquipSystem.Current.GetSlotEnhanceLevel((EquipSlot.ID)inventorySlot);

            var enhanceEntry = EquipEnhanceSystem.GetEquipEnhanceAttrInfo(enhanceSlot, (int)inventorySlot);

            var item_proto = InventorySystem.GetItemPrototype(item.ProtoId);
            // Base power is the plain sum of the prototype's eight combat stats, with no
            // weighting.
            fightPower = item_proto.Atk + item_proto.Def
                        + item_proto.AttackDelta + item_proto.Dodge + item_proto.Hit + item_proto.Critical + item_proto.QiAtk + item_proto.QiDef;
            // The bonus is added only when an enhancement entry exists; the float from the
            // overload is truncated to a whole number by the long cast.
            if (enhanceEntry != null)
            {
                // 强化
                long addfightPower = (long)GetItemFightPower(item, enhanceEntry);
                fightPower += addfightPower;
            }
            return fightPower;
        }

        /// <summary>
        /// 强化战队计算公式
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static float GetItemFightPower(Item item, EquipEnhanceAttr attrinfo)
        {
            long fightPower = 0;
            // A null item contributes 0. Otherwise the sum of the item's Atk, Def, QiAtk and QiDef
            // is scaled by DamageRate and by ArmorRate as percentages, each term integer-divided
            // by 100. For a sum of 1000 with rates 50 and 30, that gives 500 + 300 = 800.
            if (item != null)
            {
                // 伤血战力=
                fightPower = (long)(item.Atk + item.Def + item.QiAtk + item.QiDef) * attrinfo.DamageRate / 100
                            // 护甲战力=
                            + (long)(item.Atk + item.Def + item.QiAtk + item.QiDef) * attrinfo.ArmorRate / 100;
            }

            // The total is then scaled by 0.01, so the example above returns 8.0.
            return fightPower * 0.01f;
        }
        /// <summary>
        /// 根据等级显示颜色文字
        /// </summary>
        /// <param name="_name"></param>
        /// <param name="quality"></param>
        /// <returns></returns>
        public static string ShowNameColorByQuality(string _name, int quality)
        {
            string value = string.Empty;
            // Wraps the name in a rich-text color tag per quality tier, with a trailing space
            // after the closing tag; qualities outside 1 to 5 use the tier 1 color.
            switch (quality)
            {
                case 1:
                    value = "<color=#" + "fbfbf3" + ">" + _name + "</color> ";
                    break;
                case 2:
                    value = "<color=#" + "65ff82" + ">" + _name + "</color> ";
                    break;
                case 3:
                    value = "<color=#" + "86d6ff" + ">" + _name + "</color> ";
                    break;
                case 4:
                    value = "<color=#" + "df7eff" + ">" + _name + "</color> ";
                    break;
                case 5:
                    value = "<color=#" + "ff993e" + ">" + _name + "</color> ";
                    break;
                default:
                    value = "<color=#" + "fbfbf3" + ">" + _name + "</color> ";
                    break;
            }
            return value;
        }

        public static string GetQualityName(int quality)
        {
            string strquality = string.Empty;
            // Returns an empty string for any quality outside 1 to 5.
            switch (quality)
            {
                case 1:
                    strquality = "白色";
                    break;
                case 2:
                    strquality = "绿色";
                    break;
                case 3:
                    strquality = "蓝色";
                    break;
                case 4:
                    strquality = "紫色";
                    break;
                case 5:
                    strquality = "橙色";
                    break;
            }
            return strquality;
        }

        public static Sprite GetPetSprite(int id)
        {
            // Pet sprites load directly from directory index 26 with no fallback.
            Sprite spf = ResManager.Current.LoadAsset(ResId.mk(7, 26, id)).LoadSprite();
            return spf;
        }
    }

}
