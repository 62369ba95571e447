/*
 * Runs the in-battle HUD window. initUI binds buttons and images from the window hierarchy, wires
 * the skill, item, clue and message buttons, and subscribes to game and network events that redraw
 * clue pieces, the item bar and the end panel. Each frame, update plays the opening mask zoom
 * started by LevelEntered, counts two seconds after LevelSettle before opening finishWindows, and
 * drives the three cooldown overlays from CdManager. Clue slots depend on showType, taken from the
 * current level's Type, and on pieceType, an offset of 0 or 4 into the level's piece array.
 * onClose removes every listener that initUI registered.
 */
using WelvaBex;
using WelvaBex.GUI.Common.FlyTip;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Landemex.UI
{
    public class FightMainUI : UIBaseWindow
    {
        #region classdefine

        #endregion
        #region binddefine
        Cafe.Model.WSkillPrototype skillPrototype1;

        Cafe.Model.WSkillPrototype skillPrototype2;

        Cafe.Model.WSkillPrototype skillPrototype3;

        Button skill1;
        Image skillImage1;
        Text time;
        Button clue1;
        Button clue2;
        Button clue3;
        Button clue4;
        RectTransform startMask;
        /// <summary>
        /// Set by OnLevelEntered; while true, update animates startMask each frame until its x
        /// scale reaches 30, then clears it.
        /// </summary>
        bool showMask = false;
        /// <summary>
        /// Index of the first of four consecutive pieces shown in the clue slots: 0 or 4. It is
        /// chosen once by FirstRefreshPiece and then flipped by ChangePieceType.
        /// </summary>
        int pieceType = 0;
        Button SwtichType;
        Button item1;
        Image itemImage1;
        Button item2;
        Image itemImage2;
        Button item3;
        Image itemImage3;
        Button skill2;
        Image skillImage2;
        Button skill3;
        Image skillImage3;

        /// <summary>
        /// ShowEndUi sets isEnd and zeroes endTime. update adds deltaTime and opens the settlement
        /// window once endTime reaches 2 seconds, then clears isEnd so the window opens only once
        /// per settle.
        /// </summary>
        bool isEnd = false;
        float endTime = 0;

        Button smButton;

        GameObject mapParent;

        GameObject parent;
        Text tipsInfo;

        GameObject end;
        Image endState;
        Image endPiece1;
        Image endPiece2;
        Image endPiece3;
        Image endPiece4;

        Button jsBtn;
        Button messageOpen;
        Button messageClose;
        #endregion

        int[] tempSkill = { 1000, 2000, 3000 };


        /// <summary>
        /// Holds the two teammate slot objects in display order; MakeTeamHeroIcon fills them by
        /// index.
        /// </summary>
        List<GameObject> TeamHeroList = new List<GameObject>();

        /// <summary>
        /// The three item buttons in slot order, filled by MakeSkillButton; MakeSkillButton and
        /// RefreshItem fill them front to back through curIndex.
        /// </summary>
        List<Button> itemButton = new List<Button>();

        /// <summary>
        /// Entry i is the cooldown overlay parented under skill image i+1 and is matched with
        /// skillIdList[i] in update.
        /// </summary>
        List<GameObject> cdObjList = new List<GameObject>();

        /// <summary>
        /// Skill ids by button index. MakeButtonBySkill writes entries 0 to 2 and update reads the
        /// same three, so the rest stay 0.
        /// </summary>
        int[] skillIdList = new int[7];

        public FightMainUI()
        {
            
        }

        /// <summary>
        /// Left at its default until FirstRefreshPiece, SetPieceItem or ShowEndUi computes it from
        /// the current level; GetTips reads whatever value it holds at that moment.
        /// </summary>
        FightUIType showType;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 15));
        }
        /// <summary>
        /// Makes FirstRefreshPiece choose the initial pieceType once; initUI resets it to false.
        /// </summary>
        bool _firstRefreshed;

        protected override void initUI()
        {
            base.initUI();
            // Every lookup is a path under the window root. "d" is the in-battle group that
            // ShowEndUi hides, and "end" is the settlement panel it shows, so renaming nodes
            // breaks these lines.
            parent = window.GetObjByPath("d");
            skill1 = window.GetObjByPath("d/skill1").GetComponent<Button>();
            mapParent = window.GetObjByPath("d/mask");
            SwtichType = window.GetObjByPath("d/SwtichType").GetComponent<Button>();
            smButton = window.GetObjByPath("d/Map/sm").GetComponent<Button>();
            skillImage1 = window.GetObjByPath("d/skill1/skillImage1").GetComponent<Image>();
            clue1 = window.GetObjByPath("d/Left/clue1/bg").GetComponent<Button>();
            clue2 = window.GetObjByPath("d/Left/clue2/bg").GetComponent<Button>();
            clue3 = window.GetObjByPath("d/Left/clue3/bg").GetComponent<Button>();
            clue4 = window.GetObjByPath("d/Left/clue4/bg").GetComponent<Button>();
            item1 = window.GetObjByPath("d/ItemL/item1").GetComponent<Button>();
            itemImage1 = window.GetObjByPath("d/ItemL/item1/itemImage1").GetComponent<Image>();
            item2 = window.GetObjByPath("d/ItemL/item2").GetComponent<Button>();
            itemImage2 = window.GetObjByPath("d/ItemL/item2/itemImage2").GetComponent<Image>();
            item3 = window.GetObjByPath("d/ItemR/item3").GetComponent<Button>();
            // The third item's image is found under a child named itemImage1 inside item3.
            itemImage3 = window.GetObjByPath("d/ItemR/item3/itemImage1").GetComponent<Image>();
            skill2 = window.GetObjByPath("d/skillMap/skill2").GetComponent<Button>();
            skillImage2 = window.GetObjByPath("d/skillMap/skill2/skillImage2").GetComponent<Image>();
            skill3 = window.GetObjByPath("d/skillMap/skill3").GetComponent<Button>();
            skillImage3 = window.GetObjByPath("d/skillMap/skill3/skillImage3").GetComponent<Image>();
            startMask = window.GetObjByPath("start").GetComponent<RectTransform>();
            end = window.GetObjByPath("end");
            endState = window.GetObjByPath("end/endState").GetComponent<Image>();
            endPiece1 = window.GetObjByPath("end/l/clue1").GetComponent<Image>();
            endPiece2 = window.GetObjByPath("end/l/clue2").GetComponent<Image>();
            endPiece3 = window.GetObjByPath("end/l/clue3").GetComponent<Image>();
            endPiece4 = window.GetObjByPath("end/l/clue4").GetComponent<Image>();

            messageOpen = window.GetObjByPath("d/messageOpen").GetComponent<Button>();
            tipsInfo = window.GetObjByPath("d/messageOpen/Text").GetComponent<Text>();
            messageClose = window.GetObjByPath("d/messageClose").GetComponent<Button>();

            // There are only two teammate slots, so MakeTeamHeroIcon shows at most two allies.
            TeamHeroList.Add(window.GetObjByPath("d/teammate/t1"));
            TeamHeroList.Add(window.GetObjByPath("d/teammate/t2"));

            // Runs here and again when the start mask finishes in update, so allies present by
            // then are shown.
            MakeTeamHeroIcon();

            // MakeCdObj parents overlays under the skill images bound above, so it must follow
            // those lookups and run before update reads cdObjList.
            MakeButton();
            MakeCdObj();

            BuildMiniMap();

            // Every handler below is registered against this window, which is what lets onClose
            // remove them all with one Unlisten call.
            Cafe.GameEvent.Listen(this, Cafe.EventID.ItemSlotDirty,
                RefreshItem);

            Cafe.GameEvent.Listen(this, Cafe.EventID.GetDoodad,
                BuildItemList);

            // PieceState routes to the GameEvent overload, which picks pieceType on the first
            // event before redrawing.
            Cafe.GameEvent.Listen(this, Cafe.EventID.PieceState,
                RefreshPiece);

            Cafe.GameEvent.Listen(this, Cafe.EventID.LevelSettle,
                ShowEndUi);

            Cafe.GameEvent.Listen(this, Cafe.EventID.LevelEntered,
                OnLevelEntered);

            Cafe.GameEvent.Listen(this, Cafe.EventID.DoodadTouch,
                ShowEmpty);

            Cafe.GameEvent.Listen(this, Cafe.EventID.LootPicked,
                lootPicked);

            // This notification only raises fly tips and the loot animation; the clue images are
            // redrawn by the PieceState event.
            Cafe.Net.Listen(this, Cafe.NetPacket.ID.S2C_PIECE_STATE_LIST_NTF, S2C_PIECE_STATE_LIST_NTF);

            // Fills skillIdList for update and appends to itemButton. Each call adds three more
            // buttons to that list.
            MakeSkillButton();
            // Cleared so the next PieceState event picks pieceType again for the level now loaded.
            _firstRefreshed = false;
        }

        protected override void onOpen()
        {
            base.onOpen();
            // Clears any settle countdown left from an earlier opening so finishWindows is not
            // opened right after reopening.
            isEnd = false;
            RefreshPiece();
            tipsInfo.text = GetTips();
            // CdManager is created on first need; update calls Execute on it every frame, so
            // onOpen has to run before the first update.
            if (CdManager.Current == null)
            {
                CdManager.Current = new CdManager();
            }
            CdManager.Current.ClearCd();

            // HudComponent.ClearSypgo is called as part of the reset done on each open.
            HudComponent.ClearSypgo();
        }

        private void MakeCdObj()
        {
            // One prefab is instantiated three times, once under each skill image. The insertion
            // order must match the button index that update uses for cdObjList.
            UnityEngine.GameObject cdObj = SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 10000, 7));
            UnityEngine.GameObject spawn = UnityEngine.GameObject.Instantiate(cdObj);
            cdObjList.Add(spawn);
            FunctionExtra.AddChildAndReset(skillImage1.transform, spawn);
            spawn = UnityEngine.GameObject.Instantiate(cdObj);
            cdObjList.Add(spawn);
            FunctionExtra.AddChildAndReset(skillImage2.transform, spawn);
            spawn = UnityEngine.GameObject.Instantiate(cdObj);
            cdObjList.Add(spawn);
            FunctionExtra.AddChildAndReset(skillImage3.transform, spawn);
        }

        protected override void update()
        {
            base.update();

            // The mask animates in two phases. First z grows by 1.3 per second until it reaches 1,
            // about 0.77 seconds after OnLevelEntered sets it to 0. Then x and y grow.
            if (showMask)
            {
                //精灵大小
                if (startMask.transform.localScale.z < 1)
                {
                    startMask.transform.localScale += new UnityEngine.Vector3(0, 0, 1.3f * UnityEngine.Time.deltaTime);
                }


                else
                {
                    // Speed factor is the square root of the x scale divided by 1.6, clamped to at
                    // least 1. At x = 1 the factor is 1, so x grows 10 per second. At x = 16 the
                    // factor is 4 / 1.6 = 2.5, giving 25 per second. The clamp stops applying once
                    // x passes 2.56.
                    float time = UnityEngine.Mathf.Pow(startMask.transform.localScale.x, 0.5f) / 1.6f;
                    time = time < 1 ? 1 : time;
                    // The two-argument Vector3 has z = 0, so only x and y grow in this phase.
                    startMask.transform.localScale += new UnityEngine.Vector3(10 * UnityEngine.Time.deltaTime * time, 10 * UnityEngine.Time.deltaTime * time);

                    //精灵位置
                    startMask.anchoredPosition = new UnityEngine.Vector2(startMask.transform.localScale.x * -25, 0);

                    // At scale 30 the zoom stops. Teammate icons are rebuilt and
                    // MissionStartWindows is shown; the mask keeps its final scale until
                    // OnLevelEntered resets it.
                    if (startMask.transform.localScale.x >= 30)
                    {
                        showMask = false;
                        MakeTeamHeroIcon();
                        SingletonMono<UIManager>.Current.ShowWindow<MissionStartWindows>();
                    }

                }
            }

            if (isEnd)
            {
                endTime += UnityEngine.Time.deltaTime;
                if (endTime >= 2.0f)
                {
                    isEnd = false;
                    openJsWindows();
                }
            }

            // Execute advances the timers before they are read, so the overlays show this frame's
            // values.
            CdManager.Current.Execute();
            for (int i = 0; i < 3; i++)
            {
                // A null model means the skill has no running cooldown, so its overlay is emptied
                // and its label cleared.
                CdModel cdModel = CdManager.Current.GetTimeBySkill(skillIdList[i]);
                if (cdModel == null)
                {
                    cdObjList[i].GetComponent<Image>().fillAmount = 0;
                    cdObjList[i].GetComponentInChildren<Text>(true).text = string.Empty;
                }
                else
                {
                    // Fill is the model's endTime over maxTime, and the label is endTime rounded
                    // up. For example, endTime 3.2 with maxTime 8 gives fill 0.4 and label "4".
                    cdObjList[i].GetComponent<Image>().fillAmount = cdModel.endTime / cdModel.maxTime;
                    cdObjList[i].GetComponentInChildren<Text>(true).text = UnityEngine.Mathf.Ceil(cdModel.endTime) + string.Empty;
                }
            }
        }

        void DoOneUI()
        {
        }

        void DoFiveUI()
        {
            DoOneUI();
        }

        void DoSixUI()
        {

        }

        void lootPicked(Cafe.GameEvent e)
        {
            // Events of another type and item ids with no prototype are ignored without a tip.
            var eve = e as Cafe.GameEvents.EventLootPicked;
            if (eve != null)
            {
                Cafe.Model.ItemPrototype item = Cafe.InventorySystem.GetItemPrototype((Cafe.Model.ItemPrototype.ID)eve.item_id);
                if (item != null)
                {
                    FlyTip.Fly("你搜索到了道具“" + item.Name + "”");
                }
            }
        }

        public void SetForceSkill()
        {
            // Listeners are removed first so a force change does not leave the old skill bound
            // alongside the new one. MakeButtonBySkill also overwrites skillIdList[0].
            skill1.onClick.RemoveAllListeners();
            MakeButtonBySkill(skill1, GetSkillByForce((int)Cafe.RoleSystem.Myself().Force), 0);
        }

        private void MakeSkillButton()
        {
            // Slot 0 comes from the player's force (force 1 gives 2000, any other force 3000).
            // Slot 1 comes from the current hero's skill, and slot 2 is fixed to 1000.
            MakeButtonBySkill(skill1, GetSkillByForce((int)Cafe.RoleSystem.Myself().Force), 0);

            MakeButtonBySkill(skill2, Cafe.GameSystem.Singleton<Cafe.HeroSystem>.Current.GetHeroInfo((Cafe.Model.HeroID)(int)Cafe.RoleSystem.Myself().Hero).Skill, 1);

            MakeButtonBySkill(skill3, 1000, 2);
            // skill3 ends up with the UseSkill listener (when prototype 1000 exists) and
            // TouchItem, and both run on click.
            skill3.onClick.AddListener(TouchItem);

            itemButton.Add(item1);
            itemButton.Add(item2);
            itemButton.Add(item3);

            // Scans the first 10 carry bag slots and fills item buttons in order, skipping empty
            // slots and stopping once all three are filled. Unlike RefreshItem, buttons left
            // unfilled here keep their editor state.
            var carryBag = Cafe.InventorySystem.GetCarryBag();
            int curIndex = 0;
            for (int i = 0; i < 10; i++)
            {
                var itemId = (ulong)(long)carryBag.GetItems(i);
                var item = Cafe.InventorySystem.GetItem((Cafe.Model.ItemID)itemId);
                if (item != null)
                {
                    // The prototype id is passed as an ItemID, and MakeButtonByItem casts it back
                    // to a prototype id for its lookup.
                    MakeButtonByItem(itemButton[curIndex], (Cafe.Model.ItemID)(long)(int)item.ProtoId);
                    curIndex++;
                    if (curIndex == itemButton.Count) break;
                }
            }
        }

        private void MakeTeamHeroIcon()
        {
            // All slots are hidden first, so a slot with no matching ally stays hidden.
            foreach (UnityEngine.GameObject obj in TeamHeroList)
            {
                obj.SetActive(false);
            }

            List<Cafe.GameUnit> tempList = new List<Cafe.GameUnit>();

            // Keeps players of the local player's force, excluding the local unit itself; NPCs and
            // other units fail the GamePlayer cast.
            Dictionary<Cafe.UnitID, Cafe.Core.Object.ObjectID> temp = Cafe.GameUnit.All;
            foreach (KeyValuePair<Cafe.UnitID, Cafe.Core.Object.ObjectID> keyValue in temp)
            {
                var gameUnit = Cafe.GameUnit.GetGameUnit(keyValue.Key) as Cafe.GamePlayer;
                if (gameUnit != null)
                {
                    if (gameUnit.Attr.Force == Cafe.RoleSystem.Myself().Force)
                    {
                        if (gameUnit.UnitId != Player.Current.gameUnitId)
                        {
                            tempList.Add(gameUnit);
                        }
                    }
                }
            }

            // Allies beyond the slot count are dropped. Each shown slot's first child gets the
            // icon loaded by the ally's hero id.
            for (int i = 0; i < tempList.Count; i++)
            {
                if (i < TeamHeroList.Count)
                {
                    uint heroId = tempList[i].Attr.Hero;
                    TeamHeroList[i].SetActive(true);
                    TeamHeroList[i].transform.GetChild(0).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 27, (int)heroId));
                }
            }
        }

        private void RefreshItem(Cafe.GameEvent e)
        {
            // Same fill as in MakeSkillButton, but every slot left over is then cleared. For
            // example, with two items in the bag, slots 0 and 1 are rebound and slot 2 loses its
            // listeners, icon and button.
            var carryBag = Cafe.InventorySystem.GetCarryBag();
            int curIndex = 0;
            for (int i = 0; i < 10; i++)
            {
                var itemId = (ulong)(long)carryBag.GetItems(i);
                var item = Cafe.InventorySystem.GetItem((Cafe.Model.ItemID)itemId);
                if (item != null)
                {
                    MakeButtonByItem(itemButton[curIndex], (Cafe.Model.ItemID)(long)(int)item.ProtoId);
                    curIndex++;
                    if (curIndex == itemButton.Count) break;
                }
            }
            for (; curIndex < itemButton.Count; curIndex++)
            {
                itemButton[curIndex].onClick.RemoveAllListeners();
                itemButton[curIndex].transform.GetChild(0).GetComponent<Image>().enabled = false;
                itemButton[curIndex].enabled = false;
            }
        }


        private void RefreshPiece(Cafe.GameEvent e)
        {
            // FirstRefreshPiece must run first because it sets showType and pieceType, which
            // RefreshPiece reads.
            FirstRefreshPiece();
            RefreshPiece();
        }

        private void FirstRefreshPiece()
        {
            // Runs once per initUI. On a Six level whose piece 0 belongs to a different force than
            // the local player, the slots start at the second group of four; otherwise they start
            // at the first.
            if (!_firstRefreshed)
            {
                _firstRefreshed = true;
                Cafe.Model.LevelID levelId = Cafe.GameWorld.Current.CurrentLevel.LevelId;
                Cafe.Model.Level level = Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetLevel(levelId);
                showType = GetTypeByLevel(level);
                if (showType == FightUIType.Six && Cafe.RoleSystem.Myself().Force != Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetPieces()[0].Force)
                    pieceType = 4;
                else
                    pieceType = 0;
            }
        }

        private void RefreshPiece()
        {
            Cafe.Model.Piece[] pieceList = Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetPieces();

            // With no pieces the previous bindings and images are left as they are.
            if (pieceList.Length == 0) return;

            // Listeners are cleared on every redraw; otherwise each refresh would add another
            // GetPiecePos call per click.
            clue1.onClick.RemoveAllListeners();
            clue2.onClick.RemoveAllListeners();
            clue3.onClick.RemoveAllListeners();
            clue4.onClick.RemoveAllListeners();

            if (showType == FightUIType.Six)
            {
                SwtichType.gameObject.SetActive(true);
                SetPieceItem(clue1.image, pieceList[pieceType]);
                SetPieceItem(clue2.image, pieceList[pieceType + 1]);
                SetPieceItem(clue3.image, pieceList[pieceType + 2]);
                SetPieceItem(clue4.image, pieceList[pieceType + 3]);

                // The lambdas read pieceType when clicked, not when bound, and index into the
                // pieceList array fetched by this redraw. Six levels need at least eight pieces
                // when pieceType is 4.
                clue1.onClick.AddListener(() => { GetPiecePos(pieceList[pieceType]); });
                clue2.onClick.AddListener(() => { GetPiecePos(pieceList[pieceType + 1]); });
                clue3.onClick.AddListener(() => { GetPiecePos(pieceList[pieceType + 2]); });
                clue4.onClick.AddListener(() => { GetPiecePos(pieceList[pieceType + 3]); });

            }
            else
            {
                // Other level types always show pieces 0 to 3 and hide the switch button.
                SwtichType.gameObject.SetActive(false);
                SetPieceItem(clue1.image, pieceList[0]);
                SetPieceItem(clue2.image, pieceList[1]);
                SetPieceItem(clue3.image, pieceList[2]);
                SetPieceItem(clue4.image, pieceList[3]);

                clue1.onClick.AddListener(() => { GetPiecePos(pieceList[0]); });
                clue2.onClick.AddListener(() => { GetPiecePos(pieceList[1]); });
                clue3.onClick.AddListener(() => { GetPiecePos(pieceList[2]); });
                clue4.onClick.AddListener(() => { GetPiecePos(pieceList[3]); });
            }
        }


        private void GetPiecePos(Cafe.Model.Piece piece)
        {
            // For an undetected piece, the HUD points between the first two doodad locations
            // recorded for it. For a piece the local player carries, it points at the submit point
            // if there is one. Any other state clears the target.
            Dictionary<Cafe.Model.ItemPrototype.ID, List<Cafe.Model.DoodadID>> temp = Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.PieceLocations;
            if (piece.State == Cafe.Model.Piece.StateID.Undetected)
            {
                // The indexer throws if the piece id has no entry, and the list needs at least two
                // entries. The entries arrive after the location request sent in OnLevelEntered.
                List<Cafe.Model.DoodadID> tempPosList = temp[piece.Id];
                Player.Current.HudComponent.SetTarget(ItemController.getNodeById((int)tempPosList[0]).pos, ItemController.getNodeById((int)tempPosList[1]).pos, HudComponent.hudType.Point);
            }
            else if (piece.State == Cafe.Model.Piece.StateID.Carrying && piece.OwnerId == Cafe.RoleSystem.MyId)
            {
                ItemNode node = Player.Current.itemController.getSubmitPoint();
                if (node != null)
                {
                    Player.Current.HudComponent.SetTarget(node.pos, HudComponent.hudType.Submit);
                }
            }
            else
            {
                Player.Current.HudComponent.SetTarget(HudComponent.hudType.None);
            }
        }

        private string GetTips()
        {
            // Tip text depends on showType; Five levels also split by whether the local force is
            // 1.
            switch (showType)
            {
                case FightUIType.One:
                    return GameDefine.OneTips;
                case FightUIType.Six:
                    return GameDefine.SixTips;
                case FightUIType.Five:
                    if (Cafe.RoleSystem.Myself().Force == 1)
                        return GameDefine.UndercoverTips;
                    else
                        return GameDefine.AgentTips;
                default:
                    return string.Empty;
            }
        }

        private void ShowEmpty(Cafe.GameEvent e)
        {
            // Shown for every DoodadTouch event; the event payload is not read.
            FlyTip.Fly("空空如也", UnityEngine.Color.white);
        }

        private void SetPieceItem(Image image, Cafe.Model.Piece piece)
        {
            // Assumes the image's parent has a second child holding a state marker image in its
            // own first child and serving as a badge image itself.
            Cafe.Model.ItemPrototype item = Cafe.InventorySystem.GetItemPrototype(piece.Id);
            if (item != null)
            {
                // item.Icon must hold an integer string; int.Parse throws on anything else.
                image.sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 2, int.Parse(item.Icon)));

                switch (piece.State)
                {
                    //未获取
                    case Cafe.Model.Piece.StateID.Undetected:
                        FunctionExtra.SetGrayScale(image, true);
                        image.transform.parent.GetChild(1).GetChild(0).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 26, 1));
                        break;
                    //获取自己
                    case Cafe.Model.Piece.StateID.Carrying:
                        FunctionExtra.SetGrayScale(image, false);
                        image.transform.parent.GetChild(1).GetChild(0).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 26, 2));
                        break;
                    //获取完成
                    case Cafe.Model.Piece.StateID.Submitted:
                        FunctionExtra.SetGrayScale(image, false);
                        image.transform.parent.GetChild(1).GetChild(0).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 26, 5));
                        break;
                }
            }

            // showType is recomputed on every call, so ShowEndUi's calls also refresh it.
            Cafe.Model.LevelID levelId = Cafe.GameWorld.Current.CurrentLevel.LevelId;
            Cafe.Model.Level level = Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetLevel(levelId);
            showType = GetTypeByLevel(level);
            if (showType == FightUIType.Six)
            {
                // The badge is chosen from the piece at index pieceType, not from the piece passed
                // in, so all four slots drawn in one pass get the same badge.
                if (Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetPieces()[pieceType].Force == 11)
                {
                    image.transform.parent.GetChild(1).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 26, 10));
                }
                else
                {
                    image.transform.parent.GetChild(1).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 26, 11));
                }

                // The badge is visible only on Six levels and hidden on every other type.
                image.transform.parent.GetChild(1).GetComponent<Image>().enabled = true;
            }
            else
            {
                image.transform.parent.GetChild(1).GetComponent<Image>().enabled = false;
            }
        }

        private void S2C_PIECE_STATE_LIST_NTF(Cafe.GameEvent e)
        {
            // Entries with pieceId 0 or an unknown prototype are skipped. The clue number in each
            // tip is the item id modulo 10, and the item name is shown without its last character.
            var eve = e as Cafe.NetPacket.S2C_PIECE_STATE_LIST_NTF;
            if (eve != null)
            {
                foreach (var state in eve.states)
                {
                    if (state.pieceId > 0)
                    {
                        Cafe.Model.ItemPrototype item = Cafe.InventorySystem.GetItemPrototype((Cafe.Model.ItemPrototype.ID)(int)state.pieceId);
                        if (item != null)
                        {
                            switch ((Cafe.Model.Piece.StateID)(int)state.state)
                            {
                                case Cafe.Model.Piece.StateID.Carrying:
                                    // The loot animation is only spawned when the local player is
                                    // the new carrier; other carriers only produce a tip.
                                    if (state.ownerId == (uint)(int)Cafe.RoleSystem.MyId)
                                    {
                                        FlyTip.Fly("你搜索到了“" + item.Name.Substring(0, item.Name.Length - 1) + "”线索碎片" + (int)item.Id % 10);

                                        UnityEngine.GameObject obj = SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 1, 16));
                                        UnityEngine.GameObject clone = UnityEngine.GameObject.Instantiate(obj);
                                        // x = -185 + (n - 1) * 130 for clue number n, so clue 1
                                        // sits at -185 and clue 4 at 205, with y fixed at 300. The
                                        // clone is added under this window's parent, not under the
                                        // window.
                                        clone.AddComponent<LootPieceWindows>().SetPiece(new UnityEngine.Vector2(-185 + ((int)item.Id % 10 - 1) * 130, 300), (int)item.ProtoId);
                                        FunctionExtra.AddChildAndReset(this.transform.parent, clone);
                                    }
                                    else
                                    {
                                        FlyTip.Fly(item.Name.Substring(0, item.Name.Length - 1) + "”线索碎片" + (int)item.Id % 10 + "已被找到!");
                                    }
                                    break;
                                case Cafe.Model.Piece.StateID.Submitted:
                                    FlyTip.Fly(item.Name.Substring(0, item.Name.Length - 1) + "”线索碎片" + (int)item.Id % 10 + "已被提交!");
                                    break;
                                case Cafe.Model.Piece.StateID.Undetected:
                                    FlyTip.Fly(item.Name.Substring(0, item.Name.Length - 1) + "”线索碎片" + (int)item.Id % 10 + "已掉落!");
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void ChangePieceType()
        {
            // Flips between the two groups of four pieces and redraws them at once.
            pieceType = pieceType == 0 ? 4 : 0;
            RefreshPiece();
        }

        private void ShowEndUi(Cafe.GameEvent e)
        {
            // Starts the two-second countdown that update uses to open finishWindows, and swaps
            // the HUD group for the end panel.
            isEnd = true;
            endTime = 0;
            parent.SetActive(false);
            end.SetActive(true);

            Cafe.Model.Settle settle = Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetSettle(Cafe.RoleSystem.MyId);
            if (settle != null)
            {
                // The result image is picked by the settle result plus one. When no settle exists
                // for the player, the previous sprite stays.
                endState.sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.mk(4, 24, (int)settle.Result + 1));
            }

            Cafe.Model.Piece[] pieceList = Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetPieces();

            Cafe.Model.LevelID levelId = Cafe.GameWorld.Current.CurrentLevel.LevelId;
            Cafe.Model.Level level = Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetLevel(levelId);
            showType = GetTypeByLevel(level);

            // Uses the same rule as FirstRefreshPiece but is computed fresh, so the end panel
            // ignores the player's switch toggles.
            int endPieceType = 0;
            if (showType == FightUIType.Six && Cafe.RoleSystem.Myself().Force != Cafe.GameSystem.Singleton<Cafe.LevelSystem>.Current.GetPieces()[0].Force)
                endPieceType = 4;
            else
                endPieceType = 0;

            SetPieceItem(endPiece1, pieceList[endPieceType]);
            SetPieceItem(endPiece2, pieceList[endPieceType + 1]);
            SetPieceItem(endPiece3, pieceList[endPieceType + 2]);
            SetPieceItem(endPiece4, pieceList[endPieceType + 3]);
        }

        private void MakeButton()
        {
            SwtichType.onClick.AddListener(ChangePieceType);
            smButton.onClick.AddListener(OpenSceneMap);
            // Clicking messageOpen hides it and shows messageClose, and clicking messageClose
            // reverses that, through SetMessage.
            messageOpen.onClick.AddListener(()=> {
                SetMessage(false);
            });
            messageClose.onClick.AddListener(()=> {
                SetMessage(true);
            });
        }

        private void OpenSceneMap()
        {
            SingletonMono<UIManager>.Current.ShowWindow<SceneMapWindows>();
        }

        protected override void onClose()
        {
            base.onClose();

            // Removes every game and network listener tied to this window; initUI registers them
            // again.
            Cafe.GameEvent.Unlisten(this);
            Cafe.Net.Unlisten(this);
        }

        protected void SetMessage(bool type)
        {
            // true shows messageOpen, which holds the tips text, and hides messageClose; false
            // does the opposite.
            messageOpen.gameObject.SetActive(type);
            messageClose.gameObject.SetActive(!type);
        }
        private void openJsWindows()
        {
            SingletonMono<UIManager>.Current.ShowWindow<finishWindows>();
        }

        private void OnLevelEntered(Cafe.GameEvent e)
        {
            // 发送该消息，服务器会下发碎片的位置信息（仅限本阵营），S2C_PIECE_LOCATION_LIST_NTF
            Cafe.Net.Send(new Cafe.NetPacket.C2S_PIECE_LOCATION_LIST_FET());
            startMask.transform.localScale = new UnityEngine.Vector3(1f, 1f, 0f);
            startMask.anchoredPosition = new UnityEngine.Vector2(0f, 0);
            showMask = true;

        }

        //产生npc
        private Cafe.GameNPC GetNpcInfo(int protoId)
        {
            // Returns null when the prototype is missing. Otherwise the unit id is the prototype
            // id, hp is fixed at 8000, and the unit is placed at the player's x and y, with z
            // dropped.
            Cafe.Model.NpcPrototype proto = Cafe.GameSystem.Singleton<Cafe.NpcSystem>.Current.GetNpcProto((Cafe.Model.NpcPrototype.ID)protoId);
            if (proto == null) return null;
            Cafe.Model.Npc npc = new Cafe.Model.Npc
            {
                Id = (Cafe.UnitID)protoId,
                ProtoId = (Cafe.Model.NpcPrototype.ID)protoId,
                Category = proto.Category,
                
            };
            Cafe.GameNPC gameNpc = new Cafe.GameNPC(npc);
            gameNpc.Attr.Hp = 8000;
            gameNpc.Attr.HpMax = 8000;
            UnityEngine.Vector3 temp = Player.Current.transform.position;
            gameNpc.Pos = new Cafe.Core.Vector2(temp.x, temp.y);
            return gameNpc;
        }

        //创建npc
        private void CreateNpc(int id)
        {
            Cafe.GameNPC gameNpc = GetNpcInfo(id);
            // Nothing is spawned when GetNpcInfo returns null.
            if (gameNpc == null) return;

            Entity entity = UnitFactroy.Instance.SpawnNpc(gameNpc);
        }

        private void MakeButtonBySkill(Button button, int skillId, int index)
        {
            // The icon and click handler are set only when the prototype exists. skillIdList
            // records the id in every case, so the cooldown overlay still tracks it.
            Cafe.Model.WSkillPrototype skill = Cafe.GameSystem.Singleton<Cafe.SkillSystem>.Current.GetWSkillPrototype((Cafe.Model.WSkillPrototype.ID)skillId);
            if (skill != null)
            {
                Image skillIcon = button.transform.GetChild(0).GetComponent<Image>();
                skillIcon.sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.Parse(skill.Icon));
                // Adds without clearing first; only SetForceSkill removes skill1's old handler
                // before calling this.
                button.onClick.AddListener(() => { UseSkill(skill.Id); });
            }
            skillIdList[index] = skillId;
        }

        private void MakeButtonByItem(Button button, Cafe.Model.ItemID itemId)
        {
            Cafe.Model.ItemPrototype item = Cafe.InventorySystem.GetItemPrototype((Cafe.Model.ItemPrototype.ID)(int)itemId);
            Image skillIcon = button.transform.GetChild(0).GetComponent<Image>();
            // Old handlers are dropped first. An unknown item disables the button and its icon.
            // When the item's Param1 names no skill, the button keeps its previous enabled state
            // and icon but has no handler.
            button.onClick.RemoveAllListeners();
            if (item == null)
            {
                skillIcon.enabled = false;
                button.enabled = false;
                return;
            }
            Cafe.Model.WSkillPrototype skill = Cafe.GameSystem.Singleton<Cafe.SkillSystem>.Current.GetWSkillPrototype((Cafe.Model.WSkillPrototype.ID)(int)item.Param1);
            if (skill != null)
            {
                button.enabled = true;
                skillIcon.enabled = true;
                skillIcon.sprite = SingletonMono<ResManager>.Current.LoadAsset<UnityEngine.Sprite>(ResId.Parse(skill.Icon));
                button.onClick.AddListener(() => { UseItem(item); });
            }
        }

        private void UseSkill(Cafe.Model.WSkillPrototype.ID skillId)
        {
            // Checks run in order: cooldown, silence, then for skill 1000 an enemy within 20
            // units. The first failure shows a tip and returns before casting.
            if (CdManager.Current.GetTimeBySkill((int)skillId) != null)
            {
                FlyTip.Fly("技能冷却未完成");
                return;
            }
            if (Player.Current.BuffCom.HasBuff(BuffType.Silence))
            {
                FlyTip.Fly("你被沉默了");
                return;
            }

            if (skillId == (Cafe.Model.WSkillPrototype.ID)1000)
            {
                List<Entity> nearPlayer = EnemyManage.Instance.GetNearCollections(Player.Current.transform.position, 20f);

                bool isNear = false;
                // Any entity of another force within range counts; the loop does not stop at the
                // first match.
                for (int i = 0; i < nearPlayer.Count; i++)
                {
                    if (nearPlayer[i].gameUnit.Attr.Force != Cafe.RoleSystem.Myself().Force)
                    {
                        isNear = true;
                    }
                }
                if (!isNear)
                {
                    FlyTip.Fly("需靠近玩家才可释放");
                    return;
                }
            }

            Player.Current.CastSkill((int)skillId);

            Cafe.Model.WSkillPrototype skill = Cafe.GameSystem.Singleton<Cafe.SkillSystem>.Current.GetWSkillPrototype(skillId);
            // Cooldown is halved for skill ids of 4000 and up while the CdRune buff is active. For
            // example, a 10 second cooldown becomes 5.
            if (skill.Cooldown > 0)
            {
                float rate = 1;
                //CDr
                if ((int)skillId >= 4000 && Player.Current.BuffCom.HasBuff(BuffType.CdRune))
                {
                    rate = 0.5f;
                }

                CdManager.Current.SetCD((int)skillId, (float)skill.Cooldown * rate);
            }

            //抢钱技能
            if ((int)skillId == 3000)
            {
                // Sends a touch for the nearest item node if one exists, then notifies UseExplore
                // whether or not a node was found.
                ItemNode node = ItemController.GetNearItemId();
                if (node != null)
                {
                    //去抢钱
                    Cafe.Net.Send(new Cafe.NetPacket.C2S_DOODAD_TOUCH((uint)node.exampleId));
                }
                //抢钱成功与否都会进入CD
                Cafe.GameEvent.Notify(Cafe.EventID.UseExplore);
            }
        }

        private void BuildMiniMap()
        {
            // The active scene's name must parse as an integer; it selects the map prefab. The
            // prefab's z scale is passed to MiniMapManager as the size.
            FunctionExtra.ClearChild(mapParent.transform);

            string bundleName = SceneManager.GetActiveScene().name;
            UnityEngine.GameObject map = SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(10000, 1, int.Parse(bundleName)));
            if (map != null)
            {
                float size = map.transform.localScale.z;
                UnityEngine.GameObject clone = UnityEngine.GameObject.Instantiate(map);
                clone.AddComponent<MiniMapManager>().setSize(size);
                FunctionExtra.AddChildAndReset(mapParent.transform, clone);
            }
        }

        private void UseItem(Cafe.Model.ItemPrototype item)
        {
            Player.Current.CastItemSkill(item);
        }

        private void BuildItemList(Cafe.GameEvent e)
        {
            // Rebuilds the player's item node list on each GetDoodad event.
            Player.Current.itemController.MakeNodeList();
        }

        private void TouchItem()
        {
        }

        private int GetSkillByForce(int campId)
        {
            // Force 1 maps to skill 2000; force 2 and every other value map to 3000.
            switch (campId)
            {
                case 1:
                    return 2000;
                case 2:
                default:
                    return 3000;
            }
        }

        public FightUIType GetTypeByLevel(Cafe.Model.Level level)
        {
            // Integer division by 100 selects the type. For example, Type 305 gives 3, which is
            // Six; 2xx gives Five; 4xx and anything else give One.
            switch ((int)level.Type / 100)
            {
                case 2:
                    return FightUIType.Five;
                case 3:
                    return FightUIType.Six;
                case 4:
                    return FightUIType.One;
                default:
                    return FightUIType.One;
            }
        }
    }
}
