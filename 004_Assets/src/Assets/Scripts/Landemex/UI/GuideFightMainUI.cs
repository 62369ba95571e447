/*
 * Runs a guided fight screen in which four clue pieces are tracked in pieceList, drawn on four
 * clue buttons, and pointed at through the player's HUD. initUI must build pieceList before
 * RefreshPiece and the skill bindings read it. The skill-3000 button casts the skill, then looks
 * for a nearby item node whose id matches a piece's nodeId. A match turns the piece from
 * Undetected to Carrying, shows a loot popup, redraws the clues and points the HUD at the next
 * undetected piece. When all four pieces are Carrying, control passes to manager.waitToTip3.
 * showSkill1, showSkill2 and showTipsByIndex are public hooks that manager calls to rebind the
 * skill buttons and to switch the teaching overlays.
 */
using Cafe;
using Cafe.Core;
using Cafe.Map;
using Cafe.Model;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using WelvaBex.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace Landemex.UI
{
    /// <summary>
    /// 战斗窗口
    /// </summary>
    public class GuideFightMainUI : UIBaseWindow
    {
        private Button clue1, clue2, clue3, clue4;
        private List<Button> itemButton = new List<Button>();
        /// <summary>
        /// 技能
        /// </summary>
        private WSkillPrototype skillPrototype1;
        private WSkillPrototype skillPrototype2;
        private WSkillPrototype skillPrototype3;
        private Button skill1;
        private Button skill2;
        private Image skillImage2;
        private Button skill3;
        private Image skillImage3;
        private bool isEnd;
        private float endTime;
        private Button smButton;
        private GameObject mapParent;
        /// <summary>
        /// Always holds exactly four entries, set in makePieceList. clue1 to clue4 show entries 0
        /// to 3 in that order.
        /// </summary>
        public PieceObj[] pieceList = new PieceObj[4];
        private GameObject parent;
        private Button messageOpen;
        private GameObject tipAnim1;
        private GameObject tipAnim2;
        private Button showNext;
        private List<GameObject> tipsList = new List<GameObject>();
        private int[] tempSkill = new int[] { 1000, 2000, 3000 };
        /// <summary>
        /// Public and never assigned here, so it must be set before any next, skill or tip callback
        /// fires.
        /// </summary>
        public GuideLevelManager manager;
        private Text tip;

        public GuideFightMainUI()
        {

        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 20));
        }

        protected override void initUI()
        {
            base.initUI();

            // Must come before RefreshPiece, which reads pieceList[0..3].piece.
            makePieceList();
            parent = window.GetObjByPath("d");
            skill1 = window.GetObjByPath("d/skill1").GetComponent<Button>();
            tipAnim1 = window.GetObjByPath("d/skill1/tip");
            mapParent = window.GetObjByPath("d/mask");
            clue1 = window.GetObjByPath("d/Left/clue1/bg").GetComponent<Button>();
            clue2 = window.GetObjByPath("d/Left/clue2/bg").GetComponent<Button>();
            clue3 = window.GetObjByPath("d/Left/clue3/bg").GetComponent<Button>();
            clue4 = window.GetObjByPath("d/Left/clue4/bg").GetComponent<Button>();
            skill2 = window.GetObjByPath("d/skillMap/skill2").GetComponent<Button>();
            skillImage2 = window.GetObjByPath("d/skillMap/skill2/skillImage2").GetComponent<Image>();
            skill3 = window.GetObjByPath("d/skillMap/skill3").GetComponent<Button>();
            skillImage3 = window.GetObjByPath("d/skillMap/skill3/skillImage3").GetComponent<Image>();
            tipAnim2 = window.GetObjByPath("d/skillMap/skill3/tip");
            messageOpen = window.GetObjByPath("d/messageOpen").GetComponent<Button>();
            // The order of adds sets the index that showTipsByIndex uses: child "1" is index 0, up
            // to child "9" at index 8.
            tipsList.Add(window.GetObjByPath("d/UITeach/1"));
            tipsList.Add(window.GetObjByPath("d/UITeach/2"));
            tipsList.Add(window.GetObjByPath("d/UITeach/3"));
            tipsList.Add(window.GetObjByPath("d/UITeach/4"));
            tipsList.Add(window.GetObjByPath("d/UITeach/5"));
            tipsList.Add(window.GetObjByPath("d/UITeach/6"));
            tipsList.Add(window.GetObjByPath("d/UITeach/7"));
            tipsList.Add(window.GetObjByPath("d/UITeach/8"));
            tipsList.Add(window.GetObjByPath("d/UITeach/9"));
            showNext = window.GetObjByPath("d/UITeach/next").GetComponent<Button>();
            showNext.onClick.AddListener(() => {
                manager.doNext();
            });
            tip = messageOpen.GetComponentInChildren<Text>();
            // RefreshPiece adds click listeners, so these three calls together bind each clue
            // button and the skill1 button exactly once per initUI.
            RefreshPiece();
            MakeButton();
            MakeButtonBySkill(skill1, 3000);
        }

        /// <summary>
        /// Builds four Undetected pieces, with item ids 2101 to 2104 paired with node ids 1 to 4.
        /// Each nodeId is later matched against ItemNode.id.
        /// </summary>
        private void makePieceList() {
            Piece npc1 = new Piece();
            npc1.State = Piece.StateID.Undetected;
            npc1.Id = (ItemPrototype.ID)2101;
            pieceList[0] = new PieceObj(npc1, 1);
            Piece npc2 = new Piece();
            npc2.State = Piece.StateID.Undetected;
            npc2.Id = (ItemPrototype.ID)2102;
            pieceList[1] = new PieceObj(npc2, 2);
            Piece npc3 = new Piece();
            npc3.State = Piece.StateID.Undetected;
            npc3.Id = (ItemPrototype.ID)2103;
            pieceList[2] = new PieceObj(npc3, 3);
            Piece npc4 = new Piece();
            npc4.State = Piece.StateID.Undetected;
            npc4.Id = (ItemPrototype.ID)2104;
            pieceList[3] = new PieceObj(npc4, 4);
        }

        /// <summary>
        /// Shows only the overlay at index. For -1, every overlay and the next button are hidden.
        /// For an index past 8, every overlay is hidden but the next button stays visible.
        /// </summary>
        public void showTipsByIndex(int index) {
            for(int i=0;i<tipsList.Count;i++)
            {
                tipsList[i].SetActive(i == index);
            }
            showNext.gameObject.SetActive(index !=-1);
        }

        override protected void onOpen()
        {
            base.onOpen();
            // Resets on each open.
            isEnd = false;
        }

        override protected void update()
        {
            base.update();
        }

        /// <summary>
        /// First hides both tip animations and shows the second child of each parent. id 1 or 2
        /// then swaps that pair for one button. Any other id leaves both animations hidden.
        /// </summary>
        public void showTipAnim(int id) {
            tipAnim1.SetActive(false);
            tipAnim1.transform.parent.GetChild(1).gameObject.SetActive(true);
            tipAnim2.SetActive(false);
            tipAnim2.transform.parent.GetChild(1).gameObject.SetActive(true);
            switch (id)
            {
                case 1:
                    tipAnim1.SetActive(true);
                    tipAnim1.transform.parent.GetChild(1).gameObject.SetActive(false);
                    break;
                case 2:
                    tipAnim2.SetActive(true);
                    tipAnim2.transform.parent.GetChild(1).gameObject.SetActive(false);
                    break;
            }
        }


        private void MakeSkillButton()
        {

        }

        public void SetTips(string str)
        {
            tip.text = str;
        }

        /// <summary>
        /// For an Undetected piece, points the HUD guide marker at its node's position. This
        /// happens only when the node exists and a player is present. For any other state, the HUD
        /// target is cleared.
        /// </summary>
        private void getPiecePos(PieceObj piece)
        {
            if (piece.piece.State == Piece.StateID.Undetected) {
                ItemNode itemNode = ItemController.getNodeById(piece.nodeId);
                if (itemNode != null&&Player.Current != null)
                {
                    Player.Current.HudComponent.SetTarget(itemNode.pos,HudComponent.hudType.GuidePoint);
                }
            }
            else
            {
                Player.Current.HudComponent.SetTarget(HudComponent.hudType.None);
            }
            
        }

        private void showEmpty(Cafe.GameEvent e) {
            WelvaBex.GUI.Common.FlyTip.FlyTip.Fly("空空如也", Color.white);
        }
        /// <summary>
        /// 刷新道具状态
        /// </summary>
        private void RefreshPiece()
        {
            // Draws all four clue icons, then subscribes each clue button to point the HUD at its
            // own piece.
            SetPieceItem(clue1.image, pieceList[0].piece);
            SetPieceItem(clue2.image, pieceList[1].piece);
            SetPieceItem(clue3.image, pieceList[2].piece);
            SetPieceItem(clue4.image, pieceList[3].piece);

            clue1.onClick.AddListener(() => {
                getPiecePos(pieceList[0]);
            });

            clue2.onClick.AddListener(() => {
                getPiecePos(pieceList[1]);
            });

            clue3.onClick.AddListener(() => {
                getPiecePos(pieceList[2]);
            });

            clue4.onClick.AddListener(() => {
                getPiecePos(pieceList[3]);
            });
        }

        /// <summary>
        /// Loads the icon whose number comes from int.Parse(patch.Icon), which throws
        /// FormatException if Icon is not numeric. The state then chooses grayscale and the badge
        /// sprite on the parent's second child's first child. A state other than these three keeps
        /// the new icon but leaves grayscale and the badge unchanged. Nothing is drawn when the
        /// prototype is null.
        /// </summary>
        private void SetPieceItem(Image image,Piece piece)
        {
            ItemPrototype patch = InventorySystem.GetItemPrototype(piece.Id);
            if (patch != null)
            {
                image.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 2, int.Parse(patch.Icon)));
                
                switch (piece.State)
                {
                    case Piece.StateID.Undetected:
                        FunctionExtra.SetGrayScale(image, true);
                        image.transform.parent.GetChild(1).GetChild(0).GetComponent<Image>().sprite= ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 26, 1));
                        break;
                    case Piece.StateID.Carrying:
                        FunctionExtra.SetGrayScale(image, false);
                        image.transform.parent.GetChild(1).GetChild(0).GetComponent<Image>().sprite= ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 26, 2));
                        break;
                    case Piece.StateID.Submitted:
                        FunctionExtra.SetGrayScale(image, false);
                        image.transform.parent.GetChild(1).GetChild(0).GetComponent<Image>().sprite= ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 26, 5));
                        break;
                }
            }
        }


        private void MakeButton()
        {
            skill1.onClick.AddListener(Skill1Click);
            skill2.onClick.AddListener(Skill2Click);
        }

        override protected void onClose()
        {
            base.onClose();
        }

        private void Skill1Click()
        {
            ItemNode node = ItemController.GetNearItemId();
        }

        private void Skill2Click()
        {

        }

        /// <summary>
        /// Redraws the icons only, unlike RefreshPiece, so it can be called after each state change
        /// without piling up duplicate click listeners.
        /// </summary>
        private void SetPieceState() {
            SetPieceItem(clue1.image, pieceList[0].piece);
            SetPieceItem(clue2.image, pieceList[1].piece);
            SetPieceItem(clue3.image, pieceList[2].piece);
            SetPieceItem(clue4.image, pieceList[3].piece);
        }

        public void showSkill2() {
            // Clears all three skill buttons first, so skill1 also loses its UseSkill(3000)
            // binding from initUI.
            clearSkill();
            WSkillPrototype skillPrototype1 = SkillSystem.Current.GetWSkillPrototype((WSkillPrototype.ID)1000);
            if (skillPrototype1 != null)
            {

                // Skill 1000's icon and action go onto the skill3 button, not skill2.
                Image image = skill3.transform.GetChild(0).GetComponent<Image>();
                image.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.Parse(skillPrototype1.Icon));
                skill3.onClick.AddListener(()=> {
                    manager.CreateNpc1();
                });
            }
        }

        public void showSkill1()
        {
            // clearSkill also strips skill2 and skill3, leaving only skill1 bound, to
            // manager.electricPlayer.
            clearSkill();
            WSkillPrototype skillPrototype1 = SkillSystem.Current.GetWSkillPrototype((WSkillPrototype.ID)2000);
            if (skillPrototype1 != null)
            {

                Image image = skill1.transform.GetChild(0).GetComponent<Image>();
                image.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.Parse(skillPrototype1.Icon));
                skill1.onClick.RemoveAllListeners();
                skill1.onClick.AddListener(() => {
                    manager.electricPlayer();
                });
            }
        }

            /// <summary>
            /// Builds an NPC whose unit id equals its prototype id, with 8000 of 8000 HP, placed at
            /// the player's current x and y. Returns null when no prototype exists for protoId.
            /// </summary>
            private GameNPC GetNpcInfo(Int32 protoId)
        {
            NpcPrototype proto = NpcSystem.Current.GetNpcProto((NpcPrototype.ID)protoId);
            if (proto == null)
            {
                return null;
            }

            Npc npc = new Npc() { Id = (UnitID)protoId, ProtoId = (NpcPrototype.ID)protoId, Category = proto.Category };
            GameNPC component = new GameNPC(npc);

            component.Attr.Hp = 8000;
            component.Attr.HpMax = 8000;
            Vector3 v3 = Player.Current.transform.position;
             component.Pos = new Cafe.Core.Vector2(v3.x, v3.y);
            return component;
        }


        private void AddNpc()
        {
           
        }

     
        /// <summary>
        /// 技能
        /// </summary>
        private void MakeButtonBySkill(Button button, int skillId)
        {
            // The lambda captures skill, so the click uses the prototype's own Id. When no
            // prototype is found, the button gets neither icon nor listener.
            WSkillPrototype skill = SkillSystem.Current.GetWSkillPrototype((WSkillPrototype.ID)skillId);
            if (skill!=null) {
                Image image = button.transform.GetChild(0).GetComponent<Image>();
                image.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.Parse(skill.Icon));
                button.onClick.AddListener(()=> {
                    UseSkill(skill.Id);
                });
            }
        }

        private void UseSkill(WSkillPrototype.ID skillId)
        {
            // The skill is cast for every id. The piece pickup logic below runs only for 3000.
            Player.Current.CastSkill((Int32)skillId);
            if ((int)skillId == 3000) {
                // ItemController.length is static and set to 1.5 right before GetNearItemId, so
                // the lookup sees this value however other code left it.
                ItemController.length = 1.5f;
                ItemNode node = ItemController.GetNearItemId();
                if (node != null)
                {
                    // Matches on nodeId. The Undetected check makes repeat use on an already
                    // collected node do nothing.
                    PieceObj piece = pieceList.FirstOrDefault((PieceObj f) => { return f.nodeId == node.id; });
                    if (piece != null&&piece.piece.State == Piece.StateID.Undetected) {
                        GameObject gameObject = ResManager.Current.LoadPrefab(ResId.mk(2, 1, 16));
                        GameObject teach = GameObject.Instantiate<GameObject>(gameObject);
                        // Places the popup by the last digit of the item id, 130 units apart. For
                        // example, id 2103 gives 2103 % 10 = 3, then (3 - 1) * 130 = 260 and -185
                        // + 260 = 75, so the position is (75, 300).
                        teach.AddComponent<LootPieceWindows>().SetPiece(new Vector2(-185 + (((int)piece.piece.Id) % 10 - 1) * 130, 300), (int)piece.piece.Id);
                        FunctionExtra.AddChildAndReset(this.transform.parent, teach);
                        // The state must change before SetPieceState and getDefaultTip, so the
                        // icon redraws as Carrying and the HUD moves on to the next Undetected
                        // piece.
                        piece.piece.State = Piece.StateID.Carrying;
                        SetPieceState();
                        getDefaultTip();
                        if (isEndPiece()) {
                            manager.waitToTip3();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when every piece is Carrying. A single Undetected or Submitted piece
        /// makes it false.
        /// </summary>
        private bool isEndPiece() {
            foreach (PieceObj item in pieceList)
            {
                if (item.piece.State != Piece.StateID.Carrying) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Picks the first Undetected piece in array order, so the HUD points at clue 1 before clue
        /// 2, and so on. When none are left, the HUD target is not touched.
        /// </summary>
        public void getDefaultTip() {
            foreach (PieceObj item in pieceList)
            {
                if (item.piece.State == Piece.StateID.Undetected)
                {
                    getPiecePos(item);
                    break;
                }
            }
        }

        private void TouchItem() {
            
        }

        /// <summary>
        /// 清除技能绑定事件
        /// </summary>
        public void clearSkill() {
            // Removes every listener, including those added by MakeButton and MakeButtonBySkill,
            // not only those from showSkill1 and showSkill2.
            skill1.onClick.RemoveAllListeners();
            skill2.onClick.RemoveAllListeners();
            skill3.onClick.RemoveAllListeners();
        }
    }


    /// <summary>
    /// OB道具对象
    /// </summary>
    public class PieceObj {
        /// <summary>
        /// 道具ID
        /// </summary>
        public Piece piece;
        /// <summary>
        /// 场景坐标
        /// </summary>
        public Vector2 pos;

        /// <summary>
        /// Matched against ItemNode.id in UseSkill and passed to ItemController.getNodeById in
        /// getPiecePos.
        /// </summary>
        public int nodeId;

        /// <summary>
        /// Sets only piece and nodeId, so pos keeps its default of (0, 0).
        /// </summary>
        public PieceObj(Piece _piece,int _nodeId) {
            piece = _piece;
            nodeId = _nodeId;
        }
    }
}
