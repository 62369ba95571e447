/*
 * A pre-match screen where the player picks one of five heroes and a skin for that hero, fills
 * three bag slots with backpack goods, and sends a C2S_LEVEL_MATCH request. initUI finds the
 * controls, wires the buttons, then draws the hero highlight, skins, slot highlight and item grid.
 * loadItem groups backpack goods by prototype with counts, and each grid cell shows its group's
 * count minus what is already in the slots. heroId is 1-based, bagId is a 0-based slot index, and
 * bagItem holds each slot's selection, null when empty.
 */
using Cafe;
using Cafe.Model;
using Cafe.NetPacket;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Landemex.UI
{
    public class MultiPlayerWindows : UIBaseWindow
    {
        private Button start = null;
        private GameObject itemRoom = null;
        private Button hero1 = null, hero2 = null, hero3 = null, hero4 = null, hero5 = null;
        private Button skill1 = null, skill2 = null, skill3 = null;
        private List<Button> heroList = new List<Button>();
        private List<Button> bagList = new List<Button>();
        /// <summary>
        /// Holds 1 to 5, matching the hero buttons; SelectHero compares it with i + 1.
        /// </summary>
        private int heroId = 1;
        private int bagId = 0;
        /// <summary>
        /// Three slots, null when empty; SelectItemToBag lets a prototype occupy only one slot.
        /// </summary>
        private itemMap[] bagItem = new itemMap[3];
        private List<itemMap> itemList = new List<itemMap>();
        /// <summary>
        /// Set by SetAvatarIcon; StartClick sends its Id.
        /// </summary>
        private HeroSkin SelectSkin = null;
        private Image Avatar = null;
        private GameObject SkinList = null;

        public MultiPlayerWindows() : base()
        {

        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 51, 13));
        }

        protected override void initUI()
        {
            base.initUI();
            start = window.GetObjByPath("Center/Right/start").GetComponent<Button>();
            itemRoom = window.GetObjByPath("Center/Right/item");
            Avatar = window.GetObjByPath("Center/Left/Play/Avatar").GetComponent<Image>();
            SkinList = window.GetObjByPath("Center/Left/Skin/SkinList/Viewport/Content");

            hero1 = window.GetObjByPath("Left/bt1/base/hero1").GetComponent<Button>();
            hero2 = window.GetObjByPath("Left/bt2/base/hero2").GetComponent<Button>();
            hero3 = window.GetObjByPath("Left/bt3/base/hero3").GetComponent<Button>();
            hero4 = window.GetObjByPath("Left/bt4/base/hero4").GetComponent<Button>();
            hero5 = window.GetObjByPath("Left/bt5/base/hero5").GetComponent<Button>();
            heroList.Add(hero1);
            heroList.Add(hero2);
            heroList.Add(hero3);
            heroList.Add(hero4);
            heroList.Add(hero5);

            skill1 = window.GetObjByPath("Center/Left/Play/skill1").GetComponent<Button>();
            skill2 = window.GetObjByPath("Center/Left/Play/skill2").GetComponent<Button>();
            skill3 = window.GetObjByPath("Center/Left/Play/skill3").GetComponent<Button>();
            bagList.Add(skill1);
            bagList.Add(skill2);
            bagList.Add(skill3);
            // SelectHero builds the skin list and picks a first skin, so SelectSkin is set before
            // Start can be pressed.
            MakeButton();
            SelectHero();
            SelectBag();
            loadItem();
        }



        private void MakeButton()
        {
            start.onClick.AddListener(StartClick);
            hero1.onClick.AddListener(() => { Hero1Click(1); });
            hero2.onClick.AddListener(() => { Hero1Click(2); });
            hero3.onClick.AddListener(() => { Hero1Click(3); });
            hero4.onClick.AddListener(() => { Hero1Click(4); });
            hero5.onClick.AddListener(() => { Hero1Click(5); });

            skill1.onClick.AddListener(() => { Skill1Click(0); });
            skill2.onClick.AddListener(() => { Skill1Click(1); });
            skill3.onClick.AddListener(() => { Skill1Click(2); });
        }

        /// <summary>
        /// Sends only filled slots; e.g. slots [A×2, empty, B×1] give two items with counts 2 and
        /// 1.
        /// </summary>
        private void StartClick()
        {
            List<C2S_LEVEL_MATCH.Item> itemList = new List<C2S_LEVEL_MATCH.Item>();
            foreach (var item in bagItem)
            {
                if (item != null)
                {
                    C2S_LEVEL_MATCH.Item i;
                    i = new C2S_LEVEL_MATCH.Item();
                    i.count = (uint)item.count;
                    i.id = (uint)item.item.ProtoId;
                    itemList.Add(i);
                }
            }

            Net.Send(new C2S_LEVEL_MATCH((uint)892, (uint)heroId, (uint)SelectSkin.Id, itemList.ToArray()));
        }

        private void Hero1Click(int i)
        {
            heroId = i;
            SelectHero();
        }

        private void Skill1Click(int i)
        {
            bagId = i;
            SelectBag();
        }

        /// <summary>
        /// Rebuilds the grid from scratch; e.g. three goods sharing prototype P and one of Q give
        /// (P,3) and (Q,1).
        /// </summary>
        private void loadItem()
        {
            itemRoom.transform.ClearChild();
            var backpack = InventorySystem.GetBackpack();
            var collectItems = backpack.GetItems(Cafe.Model.Inventory.Backpack.Filter.Goods);
            itemList.Clear();



            foreach (var it in collectItems)
            {
                var itemProto = InventorySystem.GetItemPrototype(it.ProtoId);

                // Groups by comparing prototype objects with ==.
                if (itemList.Count((c) => { return c.item == itemProto; }) == 0)
                {
                    itemList.Add(new itemMap(itemProto, 1));
                }
                else
                {
                    itemList.First((i) => { return i.item == itemProto; }).count++;
                }
            }

            foreach (var itemPro in itemList)
            {
                GameObject obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 50, 12)));
                itemRoom.transform.AddChildAndReset(obj);
                // The icon string is parsed as an integer texture id; a non-numeric Icon throws.
                obj.GetComponent<Image>().sprite = ResManager.Current.LoadAsset(ResId.mk(ModuleId.CUSTOM, ResType.CTYPE_TEXTURE, int.Parse(itemPro.item.Icon))).LoadSprite();
                obj.GetComponentInChildren<Text>().text = GetSurplusCount(itemPro) + string.Empty;

                // Each handler captures its own itemMap group.
                obj.GetComponent<Button>().onClick.AddListener(() => { SelectItemToBag(itemPro); });
            }
        }

        /// <summary>
        /// Subtracts the count of the first slot holding the same ProtoId; it can stop there
        /// because a prototype sits in at most one slot. E.g. 3 owned with 2 in a slot leaves 1.
        /// </summary>
        private int GetSurplusCount(itemMap map)
        {
            int count = map.count;
            foreach (var i in bagItem)
            {
                if (i == null)
                {
                    continue;
                }

                if (i.item.ProtoId == map.item.ProtoId)
                {
                    count -= i.count;
                    break;
                }
            }
            return count;
        }

        private void SelectHero()
        {
            // Loops over a fixed five; the selected hero's parent frame gets sprite 2 and the
            // others sprite 1.
            for (int i = 0; i < 5; i++)
            {
                var img = heroList[i].transform.parent.GetComponent<Image>();
                if (heroId == i + 1)
                {
                    img.sprite = ResManager.Current.LoadAsset(ResId.mk(ModuleId.CUSTOM, ResType.ZUIZHONG_ANNEIYEMIAN, 2)).LoadSprite();
                }
                else
                {
                    img.sprite = ResManager.Current.LoadAsset(ResId.mk(ModuleId.CUSTOM, ResType.ZUIZHONG_ANNEIYEMIAN, 1)).LoadSprite();
                }
            }

            MakeSkinList();
        }

        /// <summary>
        /// Rebuilds the skin buttons for heroId; the first skin becomes the selection, so changing
        /// hero resets the skin choice.
        /// </summary>
        private void MakeSkinList()
        {
            SkinList.transform.ClearChild();
            var skins = Cafe.GameSystem.Singleton<SkinSystem>.Current.GetSkinByHero(heroId);

            foreach (var skin in skins)
            {
                var obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(ModuleId.MULTIPLAY, 50, 14)));
                obj.GetComponent<Image>().sprite = ResManager.Current.LoadAsset<Sprite>(ResId.ParseOne(skin.Icon));
                obj.GetComponent<Button>().onClick.AddListener(() => { SetAvatarIcon(skin); });
                SkinList.transform.AddChildAndReset(obj);
            }

            SetAvatarIcon(skins[0]);
        }

        private void SetAvatarIcon(HeroSkin skin)
        {
            SelectSkin = skin;
            Avatar.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.ParseOne(skin.Icon));
        }

        /// <summary>
        /// Marks the active slot green and the others white.
        /// </summary>
        private void SelectBag()
        {
            for (int i = 0; i < 3; i++)
            {
                var img = bagList[i].transform.GetComponent<Image>();
                if (bagId == i)
                {
                    img.color = Color.green;
                }
                else
                {
                    img.color = Color.white;
                }
            }
        }

        /// <summary>
        /// Does nothing when no units remain. If the prototype is already in the active slot, its
        /// count goes up by one; if it is in another slot, nothing changes. Otherwise the active
        /// slot gets a new entry of count 1, replacing whatever it held, and the replaced item's
        /// units become available again when the grid is recomputed.
        /// </summary>
        private void SelectItemToBag(itemMap map)
        {
            if (GetSurplusCount(map) <= 0)
            {
                return;
            }

            bool b = true;

            for (int i = 0; i < bagItem.Length; i++)
            {
                if (bagItem[i] == null)
                {
                    continue;
                }
                if (bagItem[i].item.ProtoId == map.item.ProtoId)
                {
                    if (i == bagId)
                    {
                        bagItem[i].count++;
                        b = false;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            if (b)
            {
                bagItem[bagId] = new itemMap(map.item, 1);
            }

            // Shows the item's icon on the slot's first child at full opacity, then redraws the
            // grid so the remaining counts update.
            var img = bagList[bagId].transform.GetChild(0).GetComponent<Image>();
            img.sprite = ResManager.Current.LoadAsset(ResId.mk(ModuleId.CUSTOM, ResType.CTYPE_TEXTURE, int.Parse(map.item.Icon))).LoadSprite();
            img.color = new Color(1, 1, 1, 1f);
            loadItem();
        }
    }


    /// <summary>
    /// Pairs a prototype with a count; used both for grid groups and for slot contents, and slots
    /// get their own new instances.
    /// </summary>
    public class itemMap
    {
        public ItemPrototype item;
        public int count;

        public itemMap(ItemPrototype _item, int _count)
        {
            item = _item;
            count = _count;
        }
    }
}
