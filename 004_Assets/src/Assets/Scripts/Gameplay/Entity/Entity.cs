/*
 * Base MonoBehaviour for a scene unit that mirrors a GameUnit looked up by gameUnitId and receives
 * the IGameEntity callbacks. CreateInstance adds the component to a new GameObject and runs
 * InitEnter. InitEnter sets the id, derives ResNum, then calls Init (position, queues, default
 * state flags) and LoadData (terrain snap, shadow); the async variant stops after Init. Each
 * Update runs Execute, which measures speed from the position change and drains the delay queue,
 * so delayed work such as DelayDamage runs only while the object updates. When a GameUnit exists,
 * Recovery detaches it, removes it from EnemyManage, stops listening to GameEvent and destroys the
 * object.
 */
using System;
using System.Collections.Generic;
using Cafe;
using Cafe.Core;
using Cafe.Model;
using KidsGame.Config;
using WelvaBex.Managers.Audio;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.Event.Protocol;
using WelvaBex.Managers.ObjectBool;
using WelvaBex.Managers.Res;
using UnityEngine;
using Event = WelvaBex.Managers.Event.Event;
using GameEvent = Cafe.GameEvent;
using Vector2 = Cafe.Core.Vector2;
using Vector3 = UnityEngine.Vector3;

public abstract class Entity : MonoBehaviour, IGameEntity
{
    public int Iffid;
    public UnitState StateInfo;
    /// <summary>
    /// Position and yaw copied from the GameUnit in Init. LoadData places the object from
    /// createPos, so Init must run first.
    /// </summary>
    protected Vector2 createPos;
    public GameObject Body;
    protected float createYaw;
    public bool faceto;
    protected InterfaceContainer InterfaceContainer;
    public bool SyncDebugEnabled;
    /// <summary>
    /// Position at the previous Execute, used with Time.deltaTime to compute _currentSpeed.
    /// </summary>
    private Vector3 _lastPos;
    private float _currentSpeed;
    public  Vector3 TargetPoint { get; private set; }
    /// <summary>
    /// Created in Init and null before it, which is why Execute checks it.
    /// </summary>
    public DelayTaskQueue DelayTaskQueue { get; private set; }



    /// <summary>
    /// Derived from the prototype id in InitEnter, or replaced by the unit's Sex attribute in
    /// setResByPlayer.
    /// </summary>
    public int ResNum { get; private set; }


    protected static T CreateInstance<T>(UnitID unitId) where T : Entity
    {
        // For NormalCharacter, the object name is "NormalCharacter" followed by the unit id's
        // string form.
        var go = new GameObject($"{typeof(T).Name}{unitId}");
        var entity = go.AddComponent<T>();
        entity.InitEnter(unitId);
        return entity;
    }

    protected static T CreateInstanceAysn<T>(UnitID unitId) where T : Entity
    {
        var go = new GameObject($"{typeof(T).Name}{unitId}");
        var entity = go.AddComponent<T>();
        // Unlike CreateInstance, LoadData is not run here, so terrain snapping in LoadData and the
        // shadow are left to a later call.
        entity.InitEnterAysn(unitId);
        return entity;
    }

    protected virtual ResId GetResId(int protoId)
    {
        // Integer division drops the last two digits, so protoId 2534 gives 25 as the third part.
        return ResId.mk(1, 2001, protoId / 100);
    }
    /// <summary>
    /// 实体进入场景可见范围
    /// </summary>
    protected void InitEnter(UnitID unitId)
    {
        gameUnitId = unitId;
        var prototypeId = gameUnit.ProtoId;

        // Ids above 100 are divided by 100 with truncation: 2534 gives 25, while 100 and 57 stay
        // as they are.
        ResNum = (int)prototypeId > 100 ? (int) prototypeId / 100 : (int) prototypeId;

        // Order matters: gameUnitId must be set before Init reads gameUnit, and Init must set
        // createPos before LoadData uses it.
        Init();

        LoadData();
    }

    protected void InitEnterAysn(UnitID unitId)
    {
        gameUnitId = unitId;
        var prototypeId = gameUnit.ProtoId;

        ResNum = (int)prototypeId > 100 ? (int) prototypeId / 100 : (int) prototypeId;

        Init();
    }

    protected virtual void Init()
    {
        createPos = gameUnit.Pos;
        createYaw = gameUnit.Yaw;
        SyncDebugEnabled = true;
        _lastPos = gameObject.transform.position;
        DelayTaskQueue = new DelayTaskQueue();
        InterfaceContainer = new InterfaceContainer();
        // Snaps the spawn point to the terrain, passing the unit's 2D x and y.
        transform.position = UtilityTool.CheckTerrainPos(createPos.x, createPos.y);
        // Every listed capability starts enabled; fields not listed keep their default values.
        StateInfo = new UnitState()
        {
            CanWound = true,
            CanAttack = true,
            CanSkill = true,
            CanMove = true,
            CanItem = true
        };
        
    }


    protected virtual void InitCallBack(){}
    /// <summary>
    /// 实体加载数据
    /// </summary>
    protected virtual void LoadData()
    {
        var po = UtilityTool.CheckTerrainPos(createPos.x, createPos.y);
        // Only x and y come from the terrain check; the current z is kept.
        transform.position = new Vector3(po.x,po.y,transform.position.z);
        transform.eulerAngles = new Vector3(0, 0, 0);

        AddShadow();
    }

    private void Update()
    {
        Execute();
    }

    /// <summary>
    /// Helper for subclasses to tick a component that may not have been created.
    /// </summary>
    protected void Execute(ISuperCo co)
    {
        if (co != null)
        {
            co.Execute();
        }
    }

    /// <summary>
    /// 更新，在尽可能早的时刻，确定下来逻辑关系
    /// </summary>
    protected virtual void Execute()
    {
        // Speed in units per second from the distance moved since the last frame: moving 0.5 in a
        // 0.02 s frame gives 25.
        var len = gameObject.transform.position - _lastPos;
        _currentSpeed = len.magnitude / Time.deltaTime;
        _lastPos = gameObject.transform.position;
        if (DelayTaskQueue != null)
            DelayTaskQueue.Handle();
        SetCampsColor();
    }
    
    /// <summary>
    /// Must be called after Init, which creates the InterfaceContainer that holds the listeners.
    /// </summary>
    public void AddOnDamageListener(IOnDamage listener)
    {
        InterfaceContainer.OnDamageListeners.Add(listener);
    }

    public void AddStateChangeListener(IStateChange listener)
    {
        InterfaceContainer.StateChangeListeners.Add(listener);
    }

    public void AddBuffChangeListener(IBuffChange listener)
    {
        InterfaceContainer.BuffChangeListeners.Add(listener);
    }


    public virtual void Recovery()
    {
        // Without a GameUnit nothing is torn down, not even the GameObject.
        if (gameUnit != null) { 
                gameUnit.DetachEntity();

        }else{
            return;
        }

        EnemyManage.Instance.RemoveUnit(gameUnitId);
        
        //抛出移除监控
        GameEvent.Unlisten(this);
        // Destroy is deferred to the end of the frame, after the unit has been removed from
        // EnemyManage and from GameEvent.
        Destroy(gameObject);
    }

    public virtual void Die()
    {
    }

    public virtual void Attack(int skillId, int index, Entity target)
    {
    }

    public virtual void CastSkill(int skillId, Entity target)
    {
    }

    public virtual void Wound()
    {
    }

    public virtual void HitBack()
    {

    }

    public virtual void Reborn(){}

    protected virtual void OnStateEnter(GameEnum.StateType stateType)
    {
        // Entering Die_Body calls Die and entering Born calls Reborn. Registered state-change
        // listeners are notified after this built-in handling.
        switch (stateType)
        {
            case GameEnum.StateType.Die_Body:
                Die();
                break;
            case GameEnum.StateType.Born:
                Reborn();
                break;
            case GameEnum.StateType.Attack_Body:
                break;
        }
        InterfaceContainer.OnStateEnter(stateType);
    }

    protected virtual void OnStateExit(GameEnum.StateType stateType)
    {
        switch (stateType)
        {
            case GameEnum.StateType.Die_Body:
                // Leaving Die_Body calls Reborn, the same hook that entering Born uses.
                Reborn();
                break;
            case GameEnum.StateType.Attack_Body:
                break;
        }

        InterfaceContainer.OnStateExit(stateType);
    }

    protected virtual void OnDie()
    {
        // The flag is set before UnitDie is broadcast with this unit's id, so listeners already
        // see IsDead as true.
        StateInfo.IsDead = true;
        EventBus.SendEvent(Events.Fight.UnitDie,gameUnitId);
    }

    public void SetTargetPosition(float x, float y)
    {
        TargetPoint = UtilityTool.CheckTerrainPos(x, y);
    }

    protected virtual void ChangeBodyPart(ResId resId)
    {
        
    }

    protected virtual void ChangeBodyPartAysn(ResId resId,System.Action callBack)
    {
        
    }

    /// <summary>
    /// 根据阵营和血量设置头部颜色
    /// </summary>
    protected virtual void SetCampsColor()
    {
        
    }

    protected void ApplyHitBox()
    {
    }

    #region GameEntity接口实现

    public void OnAffect(UnitID fromId, int[] paraInts)
    {
        // paraInts[0] selects the effect. For HitBack, [1] and [2] are coordinates in hundredths,
        // so 250 and -130 move the unit to (2.5, -1.3).
        GameEnum.AffectType type = (GameEnum.AffectType)paraInts[0];
        switch (type)
        {
            case GameEnum.AffectType.HitBack:
                SetPos(paraInts[1] / 100f, paraInts[2] / 100f);
                break;
        }
    }

    public void OnBuffLink(BuffID buffId, UnitID fromId)
    {
        
    }

    public void OnBuffLinkRemove(BuffID buffId, UnitID fromId)
    {
        
    }

    #endregion

    #region GameUnit 接口实现

    public GameUnit gameUnit
    {
        // No reference is cached; each access looks the unit up by id.
        get { return GameUnit.GetGameUnit(this.gameUnitId); }
        // Assigning null stores id 0.
        set {  this.gameUnitId = value==null ? 0 : value.UnitId; }
    }
    public float currentX
    {
        get { return transform.position.x; }
    }

    public float currentY
    {
        get { return transform.position.y; }
    }

    public Vector2 currentPos
    {
        get { return new Vector2(transform.position.x, transform.position.y); }
    }

    public UInt32 currentYaw
    {
        // The cast truncates before the modulo: y 359.7 becomes 719.7, truncates to 719, and then
        // % 360 gives 359.
        get { return (UInt32) (transform.eulerAngles.y + 360) % 360; }
    }

    public float currentSpeed
    {
        get { return _currentSpeed; }
    }
    public UnitID gameUnitId { get; private set; }
    public void EnterSight()
    {
    }
    public virtual void TouchNpc()
    {
        
    }

    public void LeaveSight()
    {
        var unit = this.gameUnit;
        // A player unit is only recovered; an NPC is also returned to the object pool after
        // Recovery.
        var player = unit as GamePlayer;
        if (player != null)
        {
            Recovery();
        }
        var npc = unit as GameNPC;
        if (npc != null && gameObject!=null)
        {
            Recovery();
            ObjPoolUtil.DeSpawn(gameObject);
        }
    }


    public void SetPos(float x, float y)
    {
        var v = UtilityTool.CheckTerrainPos(x, y);
        transform.position = v;
        TargetPoint = v;
    }

    public virtual void OnSkillCast(SkillCast cast)
    {

    }

    public void SetYaw(UInt32 yaw)
    {
    }

    public void WalkTo(float x, float z, float v)
    {
        AnimatedObject anime = this as AnimatedObject;
        
        if (anime!=null)
        {
            if (!(this is Player))
            {
                
            }
        }
        // Only records the target, with the z argument used as the target's y coordinate.
        SetTargetPosition(x, z);
    }

    public void WalkStop()
    {
        SetTargetPosition(transform.position.x, transform.position.y);
    }

    public void RotTo(UInt32 yaw)
    {
    }

    public Vector2 WalkPrediction(float seconds)
    {
        AnimatedObject anime = this as AnimatedObject;
        if (anime!=null)
        {
            // Projects one MoveSpeed step along the transform's forward axis from the current
            // position and returns its x and y.
            var trvalDistace = gameObject.transform.position + gameObject.transform.forward.normalized * anime.MoveSpeed;
            return new Vector2(trvalDistace.x,trvalDistace.y);
        }
        return new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
    }

    public void BreakMove()
    {
    }

    public virtual void OnAttrInserted(AttrID id)
    {
        switch (id)
        {
            case AttrID.Level:
                break;
        }
    }

    public void OnAttrChanged(AttrID id)
    {
    }

    public virtual void OnAttrChanged(Attr attr, Attr expired)
    {
        if (attr.Id == AttrID.MoveSpeed)
        {
            int i = 0;
        }
    }

    public virtual void OnBuffChanged(BuffID buffId, BuffChangFlag flag)
    {

    }

    /// <summary>
    /// Converts the raw id to GameEnum.StateType, logs it with the unit's id and name, then runs
    /// the state hook.
    /// </summary>
    public void OnStateEntered(uint stateId)
    {
        DebugUtil.LogDebug( string.Format("#### 单位[{0}]({1})进入状态：[{2}]", gameUnit.UnitId, gameUnit.Name, (GameEnum.StateType)stateId));
        OnStateEnter((GameEnum.StateType)stateId);
    }

    public void OnStateLeave(uint stateId)
    {
        DebugUtil.LogDebug( string.Format("#### 单位[{0}]({1})离开状态：[{2}]", gameUnit.UnitId, gameUnit.Name, (GameEnum.StateType)stateId));
        OnStateExit((GameEnum.StateType)stateId);
    }

    public virtual void OnAvatarChanged(uint schemeId)
    {
    }

    public virtual void OnLevelUp(uint level)
    {
    }

    /// <summary>
    /// 进入竞技场
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public virtual void OnArenaEnter(float x, float y)
    {
    }

    /// <summary>
    /// 收到伤害
    /// </summary>
    /// <param name="damage"></param>
    public virtual void OnDamage(Damage damage)
    {
        // Handling is deferred by the value from getDamageDelay and then passed to DelayDamage
        // through the delay queue.
        float delay = getDamageDelay((UnitID)damage.SourceUnitId);
        DelayTaskQueue.Append(new DelayTask() { DelayTime = delay, Context = () => { DelayDamage(damage); } });
    }

    public virtual void DelayDamage(Damage damage)
    {

    }


    /// <summary>
    /// 复活
    /// </summary>
    public void OnRevive(float x, float z)
    {
        
    }

    public virtual void AddShadow()
    {
    }

    private void drawSyncDebug()
    {
        if (!SyncDebugEnabled || gameUnit == null)
            return;
        var sync = gameUnit.Synchor;
        if (sync == null)
            return;

        var unitY = gameObject.transform.position.y + 1.0f;
        List<Vector3> points = new List<Vector3>();
        points.Add(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1.0f, gameObject.transform.position.z));
        var track = sync.Tracker;
        for (var i = 0; i < track.Num; ++i)
        {
            var p = track.GetPoint(i);
            points.Add(new Vector3(p.Location.x, unitY, p.Location.y));
        }
        Vector3 vectorYaw = new Vector3(0, 0.5f, 0);
        Vector3 vectorRun = new Vector3(0, 0, 3f);

        for (var i = 0; i < points.Count - 1; ++i)
        {
            var point = track.GetPoint(i);
            
            Debug.DrawLine(points[i], points[i + 1], Color.red);
            Debug.DrawLine(points[i], points[i] + vectorYaw, Color.yellow);
            Debug.DrawLine(points[i], points[i] + Quaternion.Euler(0, point.Yaw, 0) * vectorRun, Color.green);
        }
        if (track.Num > 0)
        {
            var tailOfTrack = track.GetPoint(track.Num - 1);
            if (tailOfTrack.Act == GameUnitSync.Track.TrackAct.TrackAct_Stand)
            {
                Debug.DrawLine(new Vector3(tailOfTrack.Location.x, unitY, tailOfTrack.Location.y), new Vector3(tailOfTrack.Prediction.x, unitY, tailOfTrack.Prediction.y), Color.yellow);
                Debug.DrawLine(new Vector3(tailOfTrack.Location.x, unitY, tailOfTrack.Location.y), new Vector3(tailOfTrack.Location.x, unitY, tailOfTrack.Location.y) + Quaternion.Euler(0, tailOfTrack.Yaw, 0) * vectorRun, Color.green);
            }
        }
    }

    /// <summary>
    /// 攻击
    /// </summary>
    public virtual void StartAttack(uint skillId)
    {
    }

    public virtual void QlzBuffLink(BuffID buffId, UnitID fromId)
    {
        
    }

    public virtual void ZhsBuffLink(BuffID buffId, UnitID fromId)
    {
        
    }

    //返回音效时间
    protected float getDamageDelay(UnitID unitId)
    {
        // Every source unit gets the same delay of 1.
        return 1;

    }

    #endregion

    // 道具拾取
    public virtual void OnCollection()
    {
        
    }

    public void setResByPlayer()
    {
        // Overrides the prototype-derived ResNum with the unit's Sex attribute value.
        ResNum = (int) gameUnit.Attr.Sex;
    }
}
