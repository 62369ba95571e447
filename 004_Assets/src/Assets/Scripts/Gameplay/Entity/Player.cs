/*
 * Creates and runs the locally controlled player character, keeping the most recently created
 * instance in the static Current. CreateInstance calls Recovery on any previous player before
 * replacing it. Init builds the body, input, camera, audio and item components, and LoadData adds
 * 2D physics and a goal-point marker. Execute drives the camera component and item controller,
 * while FixedUpdate runs the active input controller. Skill casts look up or append a skill,
 * select targets, send an attack packet with position and yaw, and then use the skill locally.
 */
using System;
using Cafe.Core;
using Cafe.Model;
using WelvaBex.Managers.Audio;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.Event.Protocol;
using WelvaBex.Managers.Res;
using Shake;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class Player : Character
{
    /// <summary>
    /// Assigned only by the CreateInstance overloads; LocalGameUtil dereferences it, so reading
    /// that property before any player exists throws a NullReferenceException.
    /// </summary>
    public static Player Current;
    public CameraComponent cameraCom;
    public Camera mainCamera;
    private DeviceInput _deviceInput;
    private Vector2 MovePosVector = Vector2.zero;
    /// <summary>
    /// Holds the DeviceInput added in Init; FixedUpdate skips input while this is null.
    /// </summary>
    public SuperController _currentController;
    public AudioSource moveAudio;
    public ItemController itemController;
    /// <summary>
    /// Set only by the two-argument CreateInstance; the one-argument overload leaves it false.
    /// </summary>
    public bool isGuild = false;
    public static Cafe.GameUnit LocalGameUtil{
        get { return Current.gameUnit; }
    }
    public static Player CreateInstance(Cafe.UnitID unitId)
    {
        // The old player is recovered before Current is pointed at the new one.
        if (Current != null)
        {
            Current.Recovery();
        }
        Current = CreateInstance<Player>(unitId);
        Current = Current;
        return Current;
    }

    public override void Recovery()
    {
        base.Recovery();
    }

    protected override void Init()
    {
        base.Init();
        Iffid = 1;
        // Names the GameObject after the unit id, so unit id 7 gives "Player7".
        name = "Player" + gameUnitId;
        Body = Instantiate(SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(1, 1, 1))) as GameObject;
        gameObject.SetParentAndResetZ(ObjectManage.NormalRoot);
        transform.AddChildAndReset(Body);
        _deviceInput = gameObject.AddComponent<DeviceInput>();
        _currentController = _deviceInput;
        mainCamera = GetComponentInChildren<Camera>();
        moveAudio = gameObject.AddComponent<AudioSource>();
        itemController = gameObject.AddComponent<ItemController>();
        // setWalkAudio uses moveAudio, so it must run after the AudioSource is added above.
        setWalkAudio();
        AudioListener.volume = 0.1f;
        // Execute passes cameraCom on every update, so it has to exist once Init finishes.
        cameraCom = new CameraComponent(this);
    }

    public static Player CreateInstance(Cafe.UnitID unitId, bool isGuilds)
    {
        if (Current != null)
        {
            Current.Recovery();
        }
        Current = CreateInstance<Player>(unitId);
        Current.isGuild = isGuilds;
        return Current;
    }

    public AudioClip getCurrentWalkAudio()
    {
        // A walk sound from a buff takes priority; without one, the clip depends on the Hero
        // attribute: 2 selects one resource id, and any other value selects the other.
        var walkAudio = BuffCom.GetWalkAudio();
        if (walkAudio == null)
        {
            var audioId = gameUnit.Attr.Hero == 2 ? "3,1,11" : "3,1,12";
            walkAudio = SingletonMono<ResManager>.Current.LoadAsset<AudioClip>(ResId.Parse(audioId));
        }
        return walkAudio;
        
    }

    public void setWalkAudio()
    {
        var walkAudio = getCurrentWalkAudio();
        // The clip loops and starts at volume 0, so it plays silently until something raises
        // moveAudio.volume.
        moveAudio.loop = true;
        moveAudio.clip = walkAudio;
        moveAudio.Play();
        moveAudio.volume = 0;
    }

    protected override void LoadData()
    {
        base.LoadData();
        AddCollection();
        GameObject npc_goalpoint = SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(5, 1, 21));
        // The marker prefab is optional: if loading returns null, no child is added.
        if (npc_goalpoint != null)
        {
            var go = Instantiate(npc_goalpoint) as GameObject;
            transform.AddChildAndReset(go);
            go.transform.localEulerAngles = new Vector3(90, 0, 0);
            go.transform.localPosition = new Vector3(0,0,-0.5f);
            go.SetActive(true);
        }
    }

    protected void AddCollection()
    {
        // No gravity, frozen rotation and a body that never sleeps keep physics from tipping or
        // pausing the player, and the tiny mass makes it barely push other bodies.
        var rig = gameObject.AddComponent<Rigidbody2D>();
        rig.mass = 0.0001f;
        rig.angularDrag = 0;
        rig.gravityScale = 0;
        rig.constraints = RigidbodyConstraints2D.FreezeRotation;
        rig.sleepMode = RigidbodySleepMode2D.NeverSleep;
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        box.offset = new Vector3(0, 0.05f);
        box.size = new Vector2(0.25f, 0.25f);
    }

    protected override void Execute()
    {
        base.Execute();
        Execute(cameraCom);
        itemController.Execute();
    }
    
    /// <summary>
    /// Input is read on the physics step rather than in the frame update.
    /// </summary>
    public void FixedUpdate()
    {
        if (_currentController != null)
        {
            _currentController.Execute();
        }
    }

    public override void Die()
    {
        base.Die();
        //播放死亡音效
        if (StateInfo.IsDead)
        {
            // The sound id comes from the hero value, so Hero 2 gives ResId.mk(3, 12, 1).
            AudioMgr.Current.PlayAudioByPass(ResId.mk(3,(int)gameUnit.Attr.Hero+10, 1));
            cameraCom.AddEffect(typeof(CameraFilterPack_TV_Old_Movie), 5f);
        }
    }

    public override void Reborn()
    {
        base.Reborn();
        // Clears camera effects, including the filter that Die adds.
        cameraCom.ClearEffect();
    }

    public override void CastSkill(int skillId, Entity target)
    {
        // A skill missing from SkillCom is appended; if that also fails, the cast ends silently
        // and sends nothing.
        SuperKungFuSkill testSkill = SkillCom.GetKungFuSkill(skillId);
        if (testSkill == null)
        {
            testSkill = SkillCom.AppendSkill(skillId);
            if (testSkill == null)
            {
                return;
            }
        }
        UInt32[] targetId = testSkill.SelectTarget();
        // The server is told first, and then the skill is used locally; targets come from
        // SelectTarget, not from the target parameter.
        SynchronizeSkill(testSkill.SkillId, 0, targetId);
        UseKungFuSkill(testSkill, target);
    }

    public void CastSkill(int skillId)
    {
        SuperKungFuSkill testSkill = SkillCom.GetKungFuSkill(skillId);
        if (testSkill == null)
        {
            testSkill = SkillCom.AppendSkill(skillId);
            if (testSkill == null)
            {
                return;
            }
        }
        UInt32[] targetId = testSkill.SelectTarget();
        SynchronizeSkill(testSkill.SkillId, 0, targetId);
        // Unlike the override, this form uses the player itself as the target.
        UseKungFuSkill(testSkill, this);

    }

    public void CastItemSkill(ItemPrototype item)
    {
        // The item's Param1 gives the skill id.
        SuperKungFuSkill testSkill = SkillCom.GetKungFuSkill((int)item.Param1);
        if (testSkill == null)
        {
            testSkill = SkillCom.AppendSkill((int)item.Param1);
            if (testSkill == null)
            {
                return;
            }
        }
        UInt32[] targetId = testSkill.SelectTarget();
        SynchronizeSkill(testSkill.SkillId, 0, targetId);
        UseKungFuSkill(testSkill, this);
    }

    public void SynchronizeSkill(int skillId, int animationId, UInt32 targetId) {
        SynchronizeSkill(skillId, animationId, new UInt32[] { targetId });
    }

    public void SynchronizeSkill(int skillId, int animationId, UInt32[] targetIds) {
        // The casts truncate toward zero, so x = 3.7 sends 3 and x = -1.5 sends -1.
        var ack_pos_x = (int)transform.position.x;
        var ack_pos_y = (int)transform.position.y;
        var yaw = UtilityTool.NormaizedAngle(transform.eulerAngles.y);
        // A null target list becomes a one-element array holding 0, so the packet always carries
        // at least one id.
        if(targetIds == null)
            targetIds = new uint[1];
        // animationId is cast to byte, so out-of-range values wrap, for example 256 becomes 0.
        Cafe.Net.Send(new Cafe.NetPacket.C2S_UNIT_ATTACK16((UInt32)skillId, (byte)animationId,targetIds,  yaw , ack_pos_x, ack_pos_y));

    }
    
    public void SynchronizeItem(int itemId, UInt32[] targetIds)
    {
        var ack_pos_x = (int)transform.position.x;
        var ack_pos_y = (int)transform.position.y;
        var yaw = UtilityTool.NormaizedAngle(transform.eulerAngles.y);
        if (targetIds == null)
            targetIds = new uint[1];
        Cafe.Net.Send(new Cafe.NetPacket.C2S_BACKPACK_ITEM_USE((UInt32)itemId, (UInt32)1, (byte) 0 , targetIds,yaw, ack_pos_x, ack_pos_y));
        
    }

    public void HandleJoyInput()
    {
    }

    public override void OnAttrChanged(Attr attr, Attr expired)
    {
        base.OnAttrChanged(attr, expired);

    }


    public override void OnAttrInserted(AttrID id)
    {
        base.OnAttrInserted(id);
    }

}
