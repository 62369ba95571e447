/*
 * Runs a scripted tutorial level as a numbered sequence: tipsId holds the next step, and each
 * doNext call runs that step's case, then increments it. The steps show tips, spawn the player or
 * a second character, lock or free movement, or send the level-enter request. Start shows the
 * joystick UI, creates a FightObjectManage root and hands this manager to mainUI. Coroutines end2,
 * end3, showSubmit and ShowTip3 call doNext themselves after their timed sequences, and Update
 * watches for the submit item once step 10 arms waitSubmit. The second character is created in
 * step 4, so anything touching character needs that step to have run.
 */
using WelvaBex.GUI.Common.FlyTip;
using Cafe;
using NetPacket = Cafe.NetPacket;
using Cafe.Model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;
using WelvaBex.Pattern;
using DG.Tweening;
using WelvaBex.GUI.Common;
using WelvaBex.Managers.Audio;
using LarytMask;
using Landemex.UI;

/// <summary>
/// 关卡管理类——管理各种表现等
/// </summary>
public class GuideLevelManager : MonoBehaviour {
    /// <summary>
    /// Must be assigned before Start, which uses it directly.
    /// </summary>
    public GuideFightMainUI mainUI;
    public Cafe.Model.Role myRole;
    public Cafe.Model.Role mustRole ;
    /// <summary>
    /// Index of the next doNext step; steps 0 to 12 have cases, and later values only show the
    /// number and still increment.
    /// </summary>
    public int tipsId;
    public NpcController must;
    public bool canMove;
    /// <summary>
    /// Set by step 10; Update clears it as soon as the submit item is found, so the submit sequence
    /// runs once.
    /// </summary>
    private bool waitSubmit = false;
    public GameObject arror;
    public Character character;

    void Start () {
        init();

        StartCoroutine(MainController());
        // The scene needs an object named "arror" with at least one child, which step 10
        // activates.
        arror = GameObject.Find("arror");
        mainUI.SetTips(GameDefine.GuideTips1);
        mainUI.manager = this;
    }

    private void Update() {
        if(waitSubmit) {
            // Only a nearest item of type 3 ends the wait; other items are ignored.
            var item = ItemController.GetNearItemId();
            if (item != null && item.type == 3) {
                waitSubmit = false;
                // The player is switched to the win state and frozen before the submit tips play.
                Player.Current.StateMachine.ChangeState(Player.Current.SubStateData.WinStates);
                Player.Current.StateInfo.CanMove = false;
                StartCoroutine(showSubmit());
            }
        }
    }

    //初始化
    void init() {
        UIManager.Current.ShowWindow<Cafe.GUI.MainUI.JoyStickUI>();
        CreateFightMgr();
    }


    //建立一个场景管理
    void CreateFightMgr(){
        GameObject obj = new GameObject("Root");
        obj.AddComponent<FightObjectManage>();
    }


    //创建玩家
    void CreatePlayer(){
        // The local player uses fixed ids, 30000 HP and a fixed avatar.
        GamePlayer gamePlayer = new GamePlayer(new Cafe.Model.Role((Cafe.Model.RoleID)1001));
        gamePlayer.Attr.Hp = 30000;
        gamePlayer.Attr.HpMax = 30000;
        gamePlayer.Attr.Name = string.Empty;
        gamePlayer.Attr.MagicId = 1001;
        
        gamePlayer.Id = 1001;
        gamePlayer.Attr.Sex = 1;
        //角色avatar
        gamePlayer.Attr.AvatarBody = 1072;
        gamePlayer.Attr.AvatarHead = 1504;
        gamePlayer.Attr.AvatarWeapon = 1078;
        gamePlayer.Attr.Skin = 110;
        gamePlayer.Attr.Hero = 1;

        Player.CreateInstance(gamePlayer.UnitId, true);
        gamePlayer.AttachEntity(Player.Current);
        Player.Current.OnAvatarChanged(0);
        // SetPos places the unit, then the transform is set directly to give it z -0.8.
        Player.Current.SetPos(-1f, 7f);
        Player.Current.transform.position = new Vector3(-1f, 7f, -0.8f);
        this.myRole = new Cafe.Model.Role((Cafe.Model.RoleID)1521);
        this.myRole = this.makeRole(this.myRole, (Cafe.GameUnit)gamePlayer);

    }

    void CreateOtherPlayer(){
        GamePlayer gamePlayer = new GamePlayer(new Cafe.Model.Role((Cafe.Model.RoleID)1003));
        gamePlayer.Attr.Hp = 30000;
        gamePlayer.Attr.HpMax = 30000;
        gamePlayer.Attr.Name = string.Empty;
        gamePlayer.Attr.MagicId = 1001;
        
        gamePlayer.Id = 1003;
        gamePlayer.Attr.Sex = 1;
        //角色avatar
        gamePlayer.Attr.AvatarBody = 1072;
        gamePlayer.Attr.AvatarHead = 1504;
        gamePlayer.Attr.AvatarWeapon = 1078;
        gamePlayer.Attr.Skin = 110;
        gamePlayer.Attr.Hero = 1;

        // The as cast gives null if SpawnRole returns something other than a Character.
        character = (UnitFactroy.CreateInstance().SpawnRole(gamePlayer) as Character);
        gamePlayer.AttachEntity(character);
        character.SetPos(3, 7);
        character.Reborn();
    }


    /// <summary>
    /// Copies HP, max HP and name from the unit into the role, sets Qi and QiMax to 1 and MagicId
    /// to 13099, and returns the same role object.
    /// </summary>
    private Cafe.Model.Role makeRole(Cafe.Model.Role ro, Cafe.GameUnit unit) {
        ro.Attr.Hp = unit.Attr.Hp;
        ro.Attr.HpMax = unit.Attr.HpMax;
        ro.Name = unit.Attr.Name;
        ro.Attr.QiMax = 1u;
        ro.Attr.Qi = 1u;
        ro.MagicId = 13099u;
        return ro;
    }

    IEnumerator MainController(){
        yield return null;
    }

    IEnumerator showSubmit() {
        FlyTip.Fly("<color=#FDFF01FF>坐标位置碎片1</color>  <color=#09F407FF>已被成功提交</color>");
        // Four tips play 0.35 s apart with one more wait after the last, so doNext runs 1.4 s
        // after the first tip.
        yield return new WaitForSeconds(0.35f);
        FlyTip.Fly("<color=#FDFF01FF>坐标位置碎片2</color>  <color=#09F407FF>已被成功提交</color>");
        yield return new WaitForSeconds(0.35f);
        FlyTip.Fly("<color=#FDFF01FF>坐标位置碎片3</color>  <color=#09F407FF>已被成功提交</color>");
        yield return new WaitForSeconds(0.35f);
        FlyTip.Fly("<color=#FDFF01FF>坐标位置碎片4</color>  <color=#09F407FF>已被成功提交</color>");
        yield return new WaitForSeconds(0.35f);
        doNext();
    }

    IEnumerator ShowTip3() {
        yield return new WaitForSeconds(1f);
        doNext();
    }

    /// <summary>
    /// Advances the sequence one second after the call.
    /// </summary>
    public void waitToTip3() {
        StartCoroutine(ShowTip3());
    }

    void showPlayer() {
        CreatePlayer();
        Player.Current.OnStateEntered(1);
        Player.Current.SetPos(-1f, 7f);
        Player.Current.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        Player.Current.isGuild = true;
        BoxCollider2D boxCollider2D = Player.Current.GetComponent<BoxCollider2D>();
        // The player's 2D collider becomes a 0.25 square raised by 0.05.
        boxCollider2D.offset = new Vector2(0.0f, 0.05f);
        boxCollider2D.size = new Vector2(0.25f, 0.25f);
    }

    public void CreateNpc1() {	
        
        // Without NPC prototype 400001, nothing is spawned and end2 never starts.
        var npcinfo = GetNpcInfo(400001);

        if(npcinfo == null) {
            return;
        }
        must = (UnitFactroy.Instance.SpawnNpc(npcinfo) as NpcController);
        npcinfo.AttachEntity(must);
        // The NPC spawns at the player's x and y, with z -1.1.
        must.transform.position = new Vector3(Player.Current.transform.position.x, Player.Current.transform.position.y, -1.1f);
        must.OnStateEntered(23);
        float distance = Vector3.Distance(Player.Current.transform.position, character.transform.position);
        StartCoroutine(end2(must.gameObject));
    }
    /// <summary>
    /// Guards end2 so that only the first NPC ending near the character kills it and advances the
    /// sequence.
    /// </summary>
    bool isEnd2 = false;
    IEnumerator end2(GameObject obj) {
        yield return new WaitForSeconds(3f);
        // Distance is taken before the NPC is destroyed; within 3 units the character dies and
        // doNext follows a second later, otherwise the sequence does not advance.
        float distance = Vector3.Distance(obj.transform.position, character.transform.position);
        GameObject.Destroy(obj);
        must.gameUnit.Kill();
        if(!isEnd2 && distance < 3f) {
            isEnd2 = true;
            character.Die();
            yield return new WaitForSeconds(1f);
            doNext();
        }
    }

    /// <summary>
    /// Guards end3 so that electricPlayer advances the sequence only once.
    /// </summary>
    bool isEnd3 = false;
    IEnumerator end3() {
        // Timing: 1.5 s after the effect the character dies, 1 s later its unit is killed and
        // recovered, then doNext runs.
        character.StateMachine.ChangeState(character.SubStateData.ElectricStates);
        SkillEffect.GetInstance(ResId.mk(5, 1, 19)).Play(character.transform);
        yield return new WaitForSeconds(1.5f);
        character.Die();
        yield return new WaitForSeconds(1f);
        character.gameUnit.Kill();
        character.Recovery();
        doNext();
    }
    //获取npc信息
    GameNPC GetNpcInfo(int protoId) {
        NpcPrototype npcProto = GameSystem.Singleton<NpcSystem>.Current.GetNpcProto((NpcPrototype.ID)protoId);
        if (npcProto == null) {
            return null;
        }
        Npc npc;
        // Id and ProtoId both take protoId, while Category comes from the prototype.
        Npc npc2 = new Npc();
        npc2.Id = (UnitID)protoId;
        npc2.ProtoId = (NpcPrototype.ID)protoId;
        npc2.Category = npcProto.Category;
        npc = npc2;

        GameNPC gameNPC = new GameNPC(npc);

        gameNPC.MoveSpeed = 0.05f;
        // base.name is this manager's GameObject name.
        gameNPC.Name = base.name;
        // Each call also rebuilds mustRole from role 1256.
        mustRole = new Cafe.Model.Role((Cafe.Model.RoleID)1256);
        mustRole = makeRole(mustRole, gameNPC);

        return gameNPC;
    }

    IEnumerator showTips() {
        // Waits one physics step before setting up the item tips.
        yield return new WaitForFixedUpdate();
        mainUI.getDefaultTip();
        Player.Current.itemController.nodeIoc();
        // length is static, so this value applies to every ItemController.
        ItemController.length = 1.5f;
        Player.Current.itemController.setTipsItem(3);
    }

    public void doNext() {
        // Shows the step number as a fly tip before running the step.
        FlyTip.Fly(tipsId+"");
        switch (tipsId) {
            case 0: {
                    mainUI.showTipsByIndex(1);
                    break;
                }
            case 1: {
                    // Step 1 creates the local player through showPlayer.
                    showPlayer();
                    mainUI.showTipsByIndex(-1);
                    mainUI.showTipAnim(1);
                    StartCoroutine(showTips());
                    break;
                }
            case 2: {
                    Player.Current.StateInfo.CanMove = false;
                    mainUI.showTipsByIndex(2);
                    Player.Current.HudComponent.SetTarget(HudComponent.hudType.None);
                    break;
                }
            case 3: {
                    mainUI.showTipsByIndex(3);
                    mainUI.SetTips(GameDefine.GuideTips2);
                    break;
                }
            case 4: {
                    Player.Current.StateInfo.CanMove = true;
                    mainUI.showTipsByIndex(-1);
                    Player.Current.Reborn();
                    // Step 4 creates the second character and then moves it to z -0.5.
                    CreateOtherPlayer();
                    character.transform.position = new Vector3(3f, 7f, -0.5f);
                    mainUI.showSkill2();
                    mainUI.showTipAnim(2);
                    break;
                }
            case 5: {
                    mainUI.showTipsByIndex(4);
                    Player.Current.StateInfo.CanMove = false;
                    character.Reborn();
                    break;
                }
            case 6: {
                    mainUI.showTipsByIndex(5);
                    mainUI.SetTips(GameDefine.GuideTips3);
                    break;
                }
            case 7: {
                    Player.Current.StateInfo.CanMove = true;
                    mainUI.showTipsByIndex(-1);
                    mainUI.showSkill1();
                    mainUI.showTipAnim(1);
                    mainUI.SetTips(GameDefine.GuideTips3);
                    Player.Current.Reborn();
                    character.Reborn();
                    break;
                }
            case 8: {
                    mainUI.showTipsByIndex(6);
                    mainUI.clearSkill();
                    Player.Current.StateInfo.CanMove = false;
                    mainUI.showTipAnim(-1);
                    break;
                }
            case 9: {
                    mainUI.showTipsByIndex(7);
                    break;
                }
            case 10: {
                    Player.Current.StateInfo.CanMove = true;
                    mainUI.showTipsByIndex(-1);
                    mainUI.SetTips(GameDefine.GuideTips4);
                    // Step 10 arms waitSubmit, so Update starts looking for the submit item.
                    waitSubmit = true;
                    arror.transform.GetChild(0).gameObject.SetActive(true);
                    break;
                }
            case 11: {
                    mainUI.showTipsByIndex(8);
                    break;
                }
            case 12: {
                    NetPacket.level_enter_req tempConnectReq;
                    uint id = 800;
                    tempConnectReq = new NetPacket.level_enter_req(id);
                    // Step 12 sends a level-enter request with id 800.
                    Net.Send(tempConnectReq);
                    break;
                }
        }
        tipsId++;
    }

    public void electricPlayer() {
        // The skill is cast first and the distance check follows at once; within 1.5 units, end3
        // starts.
        Player.Current.CastSkill(2000);
        if(!isEnd3 && Vector3.Distance(Player.Current.transform.position, character.transform.position) < 1.5f) {
            isEnd3 = true;
            StartCoroutine(end3());
        }
    }
}
