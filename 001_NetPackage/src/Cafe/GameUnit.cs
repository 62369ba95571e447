/*
 * Client-side game units that map server unit ids to live objects. Each GameUnit keeps its
 * attributes in a RoleAttrEntry, registers itself in a static unit-id-to-object-id table, and
 * passes movement, buffs, states, targets and damage to an optional IGameEntity view. The
 * constructor registers the unit and marks any older holder of the same id for killing. The
 * finalizer only queues the pair, and purgeExpiredUnits later drops table entries that still point
 * at the dead object. Property events turn buff and state bitsets into per-bit callbacks, and each
 * Update runs sight, sync, position copy-back and delayed damage in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cafe
{
    /// <summary>
    /// Every IAttrEntry member below passes straight to _attrEntry, which is only assigned in the
    /// GameUnit constructor, so these calls need the constructor to have reached that assignment.
    /// </summary>
    public class GameUnit : Core.Actor, Model.IAttrEntry
    {
        public Model.RoleAttrEntry Attr
        {
            get { return _attrEntry; }
        }
        public Model.Attr GetAttribute(Model.AttrID id)
        {
            return _attrEntry.GetAttribute(id);
        }
        public Model.Attr GetAttribute(string name)
        {
            return _attrEntry.GetAttribute(name);
        }
        public void SetAttribute(Model.Attr attr)
        {
            _attrEntry.SetAttribute(attr);
        }
        public void SetAttribute(Model.AttrID id, string value)
        {
            _attrEntry.SetAttribute(id,value);
        }
        public void SetAttribute(Model.AttrID id, int value)
        {
            _attrEntry.SetAttribute(id, value);
        }
        public void SetAttribute(Model.AttrID id, uint value)
        {
            _attrEntry.SetAttribute(id, value);
        }
        public void SetAttribute(Model.AttrID id, ulong value)
        {
            _attrEntry.SetAttribute(id, value);
        }
        public void SetAttribute(Model.AttrID id, float value)
        {
            _attrEntry.SetAttribute(id, value);
        }
        public void SetAttribute(Model.AttrID id, double value)
        {
            _attrEntry.SetAttribute(id, value);
        }
        public void SetAttribute(string name, string value)
        {
            _attrEntry.SetAttribute(name, value);
        }
        public void SetAttribute(string name, int value)
        {
            _attrEntry.SetAttribute(name, value);
        }
        public void SetAttribute(string name, uint value)
        {
            _attrEntry.SetAttribute(name, value);
        }
        public void SetAttribute(string name, ulong value)
        {
            _attrEntry.SetAttribute(name, value);
        }
        public void SetAttribute(string name, float value)
        {
            _attrEntry.SetAttribute(name, value);
        }
        public void SetAttribute(string name, double value)
        {
            _attrEntry.SetAttribute(name, value);
        }

        /// <summary>
        /// Count follows the last category, so its value (12) equals the number of categories
        /// declared before it.
        /// </summary>
        public enum Category
        {
            CateUnknown,

            CatePlayer,
            CateNPC,
            CateMonster,
            CateBoss,
            CatePet,
            CateMount,
            CateDrop,
            CateDummy,
            CateCollectable,
            CateTrap,
            CateTrigger, //区域触发器
            Count
        }
        /// <summary>
        /// A uint view of UnitId. The setter rewrites the "UnitId" property only; the static
        /// registry stays keyed by the id given to the constructor.
        /// </summary>
        public uint Id
        {
            get { return (uint)UnitId; }
            set { UnitId = (Cafe.UnitID)value; }
        }
        public string Name
        {
            get { return _attrEntry.Name; }
            set { _attrEntry.Name = value; }
        }
        /// <summary>
        /// Stored as a uint in the Category attribute and cast back to Model.UnitCategory on read.
        /// </summary>
        public Model.UnitCategory Cate
        {
            get { return (Model.UnitCategory)GetAttribute(Model.AttrID.Category).ToUInt(); }
            set { SetAttribute(Model.AttrID.Category, (uint)value); }
        }

        private Model.RoleAttrEntry _attrEntry;

        /// <summary>
        /// The view object for this unit. It is null while the unit is out of sight or detached,
        /// and most methods below check for that and fall back to local cached fields.
        /// </summary>
        private IGameEntity _entity = null;
        public IGameEntity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }
        public IGameEntity GetEntity()
        {
            return _entity;
        }
        /// <summary>
        /// Returns null both when no entity is attached and when the attached one is not a T.
        /// </summary>
        public T GetEntity<T>() where T : class,IGameEntity
        {
            return _entity as T;
        }

        /// <summary>
        /// Created in the constructor and ticked from Update.
        /// </summary>
        protected SightSystem.ISightEntry _sightEntry = null;
        /// <summary>
        /// Created in the constructor and ticked from Update; PatchWalk and PatchStand feed it
        /// track points.
        /// </summary>
        protected GameUnitSync _synchro = null;

        protected GameUnit(UnitID unitId, ProtoID protoId)
        {
            // The purge runs first so that entries left by already-finalized units are gone before
            // the lookup for an older unit with this id.
            purgeExpiredUnits();
            Log.Debug("Spawn [{0}]{1}({2},{3})", ObjectId, GetType().ToString(), unitId, protoId);
            
            // If a live unit already owns this unit id, it is only flagged PendingKill here; the
            // registry entry is then handed over to the new object.
            GameUnit oldUnit = GetGameUnit(unitId);
            if (oldUnit != null)
            {
                oldUnit.PendingKill = true;
                Log.Debug("Kill the expired gameunit ({0})[{1},{2}]",
                    oldUnit.ObjectId, oldUnit.UnitId, oldUnit.ProtoId);
            }

            // This must come before the ProtoId assignment at the end, because the ProtoId setter
            // writes through _attrEntry.
            _attrEntry = new Model.RoleAttrEntry(this);

            // Removing first is needed because Dictionary.Add throws on an existing key, and an id
            // reused after an older unit still holds its old entry.
            _gameUnitSet.Remove(unitId);
            _gameUnitSet.Add(unitId, ObjectId);

            // The sight entry and sync object get this unit before UnitId and ProtoId are stored,
            // so anything they read from it at this point sees those values unset.
            _sightEntry = GameSystem.Singleton<SightSystem>.Current.CreateSightEntry(this);
            _synchro = new GameUnitSync(this);

            UnitId = unitId;
            ProtoId = protoId;
        }
        /// <summary>
        /// Finalizers run on the runtime's finalizer thread, so this only queues the pair under the
        /// lock; the registry itself is cleaned up later by purgeExpiredUnits on the caller's
        /// thread.
        /// </summary>
        ~GameUnit()
        {
            lock (_expiredUnits)
            {
                _expiredUnits.Add(new KeyValuePair<UnitID, Core.Object.ObjectID>(UnitId, ObjectId));
            }
        }

        /// <summary>
        /// Each queued pair removes the registry entry only if the id still maps to that exact
        /// object. Example: object 9 held id 5 and was collected after a new object 12 took id 5,
        /// so the pair (5, 9) does not match and 12 stays registered. Matching ids are also dropped
        /// from sightPlayList, and the queue is emptied afterwards.
        /// </summary>
        private static void purgeExpiredUnits()
        {
            lock (_expiredUnits)
            {
                foreach (var kv in _expiredUnits)
                {
                    if (_gameUnitSet.ContainsKey(kv.Key) && _gameUnitSet[kv.Key] == kv.Value)
                    {
                        _gameUnitSet.Remove(kv.Key);
                        sightPlayList.Remove(kv.Key);
                    }
                }
                _expiredUnits.Clear();
            }
        }

        #region core
        /// <summary>
        /// This exposes the live registry dictionary itself, not a copy, so changes made through it
        /// change the registry.
        /// </summary>
        public static Dictionary<UnitID, Core.Object.ObjectID> All
        {
            get { return _gameUnitSet; }
        }
        /// <summary>
        /// Object id 0.
        /// </summary>
        public static Core.Object.ObjectID Any
        {
            get { return (Core.Object.ObjectID)0; }
        }

        /// <summary>
        /// Returns null when the id is not registered, when the object lookup finds nothing, or
        /// when the object is not a GameUnit.
        /// </summary>
        public static GameUnit GetGameUnit(UnitID unitId)
        {
            return _gameUnitSet.ContainsKey(unitId) ? Core.Object.GetObject(_gameUnitSet[unitId]) as GameUnit : null;
        }
        /// <summary>
        /// default(T) is null here, because T is constrained to a class.
        /// </summary>
        public static T GetGameUnit<T>(UnitID unitId) where T : GameUnit
        {
            return !(_gameUnitSet.ContainsKey(unitId) ) ? default(T) : Core.Object.GetObject(_gameUnitSet[unitId]) as T;
        }

        /// <summary>
        /// Returns null for an unknown unit or one that is out of sight.
        /// </summary>
        public static IGameEntity GetEntity(UnitID unitId)
        {
            var unit = GetGameUnit(unitId);
            return unit != null ? unit.Entity : null;
        }
        public static T GetEntity<T>(UnitID unitId) where T : class,IGameEntity
        {
            var unit = GetGameUnit(unitId);
            return unit != null ? unit.GetEntity<T>() : null;
        }

        /// <summary>
        /// Kills every registered unit that still resolves, then empties both the registry and
        /// sightPlayList. The entries are cleared even for ids whose object lookup failed.
        /// </summary>
        public static void KillAll()
        {
            foreach (var kv in _gameUnitSet)
            {
                var unit = Core.Object.GetObject<GameUnit>(kv.Value);
                if (unit != null)
                {
                    unit.Kill();
                }
            }
            _gameUnitSet.Clear();
            sightPlayList.Clear();
        }
        #endregion

        /// <summary>
        /// Kept as a Core property named "UnitId" rather than an attribute. The private setter
        /// means only the constructor and Id can change it.
        /// </summary>
        public UnitID UnitId
        {
            get { return (UnitID)GetProperty("UnitId").ToUInt(); }
            private set { SetProperty("UnitId", (uint)value); }
        }
        /// <summary>
        /// Stored as an int in the PrototypeId attribute, so it goes through _attrEntry.
        /// </summary>
        public ProtoID ProtoId
        {
            get { return (ProtoID)(GetAttribute(Model.AttrID.PrototypeId).ToInt()); }
            private set
            {
                SetAttribute(Model.AttrID.PrototypeId, (int)value);
            }
        }

        private Core.Vector2 _position = new Core.Vector2();
        /// <summary>
        /// While an entity is attached, reading Pos first copies the entity's current position into
        /// the cache. Otherwise it returns whatever SetPos last stored.
        /// </summary>
        public Core.Vector2 Pos
        {
            get
            {
                if (_entity != null)
                    _position = this._entity.currentPos;
                return _position;
            }
            set { SetPos(value); }
        }

        private uint _yaw = 0;
        /// <summary>
        /// Works the same way as Pos: the entity's yaw wins while one is attached, otherwise the
        /// last SetYaw value is returned.
        /// </summary>
        public uint Yaw
        {
            get
            {
                if (_entity != null)
                    _yaw = this._entity.currentYaw;
                return _yaw;
            }
            set { SetYaw(value); }
        }
        public virtual void SetPos(Core.Vector2 pos)
        {
            SetPos(pos.x, pos.y);
        }
        /// <summary>
        /// The Pos setter and SetPos(Vector2) both end here. The cache is written first so the
        /// value survives with no entity attached, and it is pushed to the entity when one exists.
        /// </summary>
        public virtual void SetPos(float x, float y)
        {
            _position.x = x;
            _position.y = y;
            if (_entity != null)
            {
                _entity.SetPos(_position.x, _position.y);
            }
        }
        public virtual void SetYaw(uint yaw)
        {
            _yaw = yaw;
            if (_entity != null)
            {
                _entity.SetYaw(yaw);
            }
        }

        /// <summary>
        /// MoveSpeed is the configured attribute. MoveSpeedRT is the entity's live speed and is 0
        /// when no entity is attached.
        /// </summary>
        public float MoveSpeed
        {
            get { return GetAttribute(Model.AttrID.MoveSpeed).ToFloat(); }
            set { SetAttribute(Model.AttrID.MoveSpeed, value); }
        }
        public float MoveSpeedRT
        {
            get { return _entity!=null?_entity.currentSpeed:0; }
        }
        /// <summary>
        /// WalkTo, WalkStop and RotTo do nothing without an entity; no movement is simulated on the
        /// unit itself.
        /// </summary>
        public virtual void WalkTo(float x, float y, float v)
        {
            if (_entity != null)
            {
                _entity.WalkTo(x, y, v);
            }
        }
        public virtual void WalkStop()
        {
            if (_entity != null)
            {
                _entity.WalkStop();
            }
        }
        public virtual void RotTo(uint yaw)
        {
            if (_entity != null)
            {
                _entity.RotTo(yaw);
            }
        }
        /// <summary>
        /// Holds one link per buff id, so adding a second link for the same buff replaces the
        /// earlier source unit.
        /// </summary>
        private Dictionary<Model.BuffID, BuffLink> _buffLinks = new Dictionary<Model.BuffID, BuffLink>();

        public class BuffLink
        {
            public Model.BuffID BuffId;
            public UnitID SrcUnitId;
        }
        /// <summary>
        /// Links with a BuffId of 0 or below are ignored. Valid links are stored even without an
        /// entity, but only an attached entity is told about them.
        /// </summary>
        public void AddBuffLink(BuffLink link)
        {
            if (link.BuffId > 0)
            {
                _buffLinks[link.BuffId] = link;
                if (Entity != null)
                {
                    Entity.OnBuffLink(link.BuffId, link.SrcUnitId);
                }
            }
        }
        /// <summary>
        /// The entity is only notified when a link for that id actually existed. Removing an absent
        /// id does nothing.
        /// </summary>
        public void RemoveBuffLink(Model.BuffID BuffId)
        {
            if (Entity != null)
            {
                if (_buffLinks.ContainsKey(BuffId))
                {
                    Entity.OnBuffLinkRemove(BuffId, _buffLinks[BuffId].SrcUnitId);
                }
            }
            _buffLinks.Remove(BuffId);
        }
        /// <summary>
        /// Reports every stored link as removed to an attached entity, then empties the map whether
        /// or not an entity was present.
        /// </summary>
        public void ClearBuffLinks()
        {
            if (Entity != null)
            {
                foreach (var val in _buffLinks)
                {
                    if (_buffLinks.ContainsKey(val.Key))
                    {
                        Entity.OnBuffLinkRemove(val.Key, val.Value.SrcUnitId);
                    }
                }
            }
            _buffLinks.Clear();
        }
        /// <summary>
        /// Returns a copy as an array, so callers may change the links while going through it.
        /// </summary>
        public BuffLink[] GetBuffLinks()
        {
            return _buffLinks.Values.ToArray();
        }

        #region Target
        public Cafe.UnitID Target
        {
            get
            {
                return (Cafe.UnitID)GetProperty("Target").ToUInt();
            }
        }
        public GameUnit GetTarget()
        {
            UnitID uid = (Cafe.UnitID)GetProperty("Target").ToUInt();
            return GetGameUnit(uid);
        }
        public T GetTarget<T>() where T : GameUnit
        {
            UnitID uid = (Cafe.UnitID)GetProperty("Target").ToUInt();
            return GetGameUnit<T>(uid);
        }
        /// <summary>
        /// Requests that would keep the current target or select the unit itself are ignored.
        /// Otherwise the "Target" property is set, role_change_target_req is sent, and then
        /// OnTargetChanged runs.
        /// </summary>
        public void TargetSet(UnitID target)
        {
            if (Target == target || target == UnitId)
            {
                return;
            }
            SetProperty("Target", (uint)target);
            Net.Send(new NetPacket.role_change_target_req((uint)target));
            
            OnTargetChanged();
        }
        /// <summary>
        /// Makes the same guarded change as TargetSet but sends no packet.
        /// </summary>
        public void PatchTarget(UnitID target)
        {
            if (Target == target || target == UnitId)
            {
                return;
            }
            SetProperty("Target", (uint)target);
            OnTargetChanged();
        }
        #endregion

        #region buff&status
        /// <summary>
        /// Buffs are bits in consecutive attributes starting at AttrID.Buff, 32 per attribute.
        /// Example: a buff 37 above BuffIdBegin falls in attribute Buff+1 (37 / 32) at bit 5 (37 %
        /// 32). Ids outside [BuffIdBegin, BuffIdMax) and missing attributes both give false.
        /// </summary>
        public bool TakeBuff(Model.BuffID buffId)
        {
            int id = (int)buffId;
            if (id >= (int)Model.BuffID.BuffIdBegin && id < (int)Model.BuffID.BuffIdMax)
            {
                int attrIndex = (id - (int)Model.BuffID.BuffIdBegin) / 32;
                var attr = GetAttribute((Model.AttrID)((int)Model.AttrID.Buff + attrIndex));
                if (null != attr)
                {
                    int offset = (id - (int)Model.BuffID.BuffIdBegin) % 32;
                    uint flags = attr.ToUInt();
                    flags = (flags >> offset) & 1;
                    return flags != 0;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same bit lookup as TakeBuff, but returns a new Buff wrapping the id, or null
        /// when the bit is clear or the id is out of range.
        /// </summary>
        public Model.Buff GetBuff(Model.BuffID buffId)
        {
            int id = (int)buffId;
            if (id >= (int)Model.BuffID.BuffIdBegin && id < (int)Model.BuffID.BuffIdMax)
            {
                int attrIndex = (id - (int)Model.BuffID.BuffIdBegin) / 32;
                var attr = GetAttribute((Model.AttrID)((int)Model.AttrID.Buff + attrIndex));
                if (null != attr)
                {
                    int offset = (id - (int)Model.BuffID.BuffIdBegin) % 32;
                    uint flags = attr.ToUInt();
                    flags = (flags >> offset) & 1;
                    if (flags != 0)
                    {
                        return new Model.Buff(buffId);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Scans attributes Buff to Buff+3, which is 128 bits. Bit 3 of Buff+2 gives BuffIdBegin +
        /// 67. When no bit is set it returns null rather than an empty array.
        /// </summary>
        public Model.Buff[] GetBuff()
        {
            var buffs = new List<Model.Buff>();
            for (int attrIndex = 0; attrIndex < 4; ++attrIndex)
            {
                var attr = GetAttribute((Model.AttrID)((int)Model.AttrID.Buff + attrIndex));
                if (null != attr)
                {
                    uint flags = attr.ToUInt();
                    uint keyFlag = 1;
                    for (int offset = 0; offset < 32; ++offset)
                    {
                        if ((flags & keyFlag) != 0)
                        {
                            int id = offset + 32 * attrIndex;
                            buffs.Add(new Model.Buff((Model.BuffID)((int)Model.BuffID.BuffIdBegin + id)));
                        }
                        keyFlag <<= 1;
                    }
                }
            }
            return buffs.Count > 0 ? buffs.ToArray() : null;
        }

        #endregion

        #region events
        /// <summary>
        /// Property names that Attr.GetId maps to 0 are not attributes and stop after the base
        /// call. For attributes, the id-only handler runs first, then the handler that compares old
        /// and new values.
        /// </summary>
        protected override void OnPropertyChanged(Core.Property prop, Core.Property expired)
        {
            base.OnPropertyChanged(prop, expired);
            Model.AttrID attrID = Model.Attr.GetId(prop.GetName());
            if (attrID != 0)
            {
                OnAttrChanged(attrID);
                OnAttrChanged(GetAttribute(attrID), new Model.Attr(expired));
            }
        }
        /// <summary>
        /// Called when a property first appears, so there is no old value to compare against. Every
        /// set buff bit is reported as Append and every set state bit as entered. Any other
        /// attribute goes to OnAttrInserted.
        /// </summary>
        protected override void OnPropertyInsert(Core.Property prop)
        {
            base.OnPropertyInsert(prop);
            Model.AttrID attrID = Model.Attr.GetId(prop.GetName());
            if (attrID != 0)
            {
                if (attrID >= Model.AttrID.Buff && attrID <= Model.AttrID.Buff3)
                {
                    uint flags = prop.ToUInt();
                    for (int i = 0; i < 32; ++i)
                    {
                        bool toOn = Utility.check_bit(flags, i);
                        if (toOn)
                        {
                            // The buff id is BuffIdBegin plus the bit plus 32 times the word's
                            // distance above AttrID.Buff. Example: bit 4 of the word one above
                            // Buff gives BuffIdBegin + 36.
                            OnBuffChanged((Model.BuffID)((int)Model.BuffID.BuffIdBegin + i + ((int)attrID - (int)Model.AttrID.Buff) * 32)
                                , Model.BuffChangFlag.Append);
                        }
                    }
                }
                else if (attrID == Model.AttrID.State)
                {
                    uint states = prop.ToUInt();
                    for (int i = 0; i < 32; ++i)
                    {
                        bool f0 = Utility.check_bit(states, i);
                        if (f0)
                        {
                            Log.Debug("unit {0} state enter {1} ", UnitId, i + 1);
                            // State ids are 1-based: bit 0 is state 1.
                            OnStateEntered((uint)(1 + i));
                        }
                    }
                }
                else
                {
                    OnAttrInserted(attrID);
                }
            }
        }

        protected virtual void OnAttrInserted(Model.AttrID id)
        {
            if (_entity != null)
            {
                _entity.OnAttrInserted(id);
            }
        }

        /// <summary>
        /// Buff words and State are filtered out here because the value-comparing overload turns
        /// them into per-bit callbacks instead. All other ids, ShowFlag included, reach the entity.
        /// </summary>
        protected virtual void OnAttrChanged(Model.AttrID id)
        {
            if (id<Model.AttrID.Buff || id> Model.AttrID.Buff3)
            {
                if (id != Model.AttrID.State)
                {
                    if (_entity != null)
                    {
                        _entity.OnAttrChanged(id);
                    }
                }
            }
        }
        /// <summary>
        /// For buff words, each bit that differs between the old and new value raises Append if now
        /// set or Removed if now clear. Example: old 0b0110, new 0b0011 gives Append for bit 0
        /// first, then Removed for bit 2; bit 1 is unchanged and silent.
        /// </summary>
        protected virtual void OnAttrChanged(Model.Attr attr, Model.Attr expired)
        {
            if (attr.Id >= Model.AttrID.Buff && attr.Id <= Model.AttrID.Buff3)
            {
                uint BuffFlags = expired.ToUInt();
                uint BuffFlags2 = attr.ToUInt();
                uint dirtyFlags = BuffFlags2 ^ BuffFlags;
                for (int i = 0; i < 32; ++i)
                {
                    bool f0 = Utility.check_bit(BuffFlags, i);
                    bool f1 = Utility.check_bit(BuffFlags2, i);
                    if (f0 != f1)
                    {
                        OnBuffChanged((Model.BuffID)((int)Model.BuffID.BuffIdBegin + i + ((int)attr.Id - (int)Model.AttrID.Buff) * 32)
                            , f1 ? Model.BuffChangFlag.Append : Model.BuffChangFlag.Removed);
                    }
                }
            }
            else if (attr.Id == Model.AttrID.State)
            {
                // All state exits are dispatched before any entry, so handlers see the old state
                // leave before the new one starts. Example: old 0b100, new 0b010 gives leave 3,
                // then enter 2.
                uint states = expired.ToUInt();
                uint states2 = attr.ToUInt();
                uint dirtyStates = states2 ^ states;
                for (int i = 0; i < 32; ++i)
                {
                    bool f0 = Utility.check_bit(states, i);
                    bool f1 = Utility.check_bit(states2, i);
                    if (f0 != f1 && f1==false)
                    {
                        Log.Debug("unit {0} state leave {1} ", UnitId, i + 1);
                        OnStateLeave((uint)(1 + i));
                    }
                }
                for (int i = 0; i < 32; ++i)
                {
                    bool f0 = Utility.check_bit(states, i);
                    bool f1 = Utility.check_bit(states2, i);
                    if (f0 != f1 && f1 == true)
                    {
                        Log.Debug("unit {0} state enter {1} ", UnitId, i + 1);
                        OnStateEntered((uint)(1+i));
                    }
                }
                Log.Debug("#######State 0x{0:x4} 0x{1:x4} 0x{2:x4}",expired, states2, dirtyStates);
            }
            else
            {
                // ShowFlag changes are kept from the entity's old/new callback; the entity still
                // got the id-only notification from the overload above.
                if (attr.Id == Model.AttrID.ShowFlag)
                {
                    return;
                }
                if (_entity != null)
                {
                    _entity.OnAttrChanged(attr, expired);
                }
            }
        }

        protected virtual void OnBuffChanged(Model.BuffID buffId, Model.BuffChangFlag flg)
        {
            if (_entity != null)
            {
                _entity.OnBuffChanged(buffId, flg);
            }
        }

        /// <summary>
        /// Entering state 7 on the local role, whose UnitId equals RoleSystem.MyId, sends
        /// role_revive_list_fet_req before the entity is told.
        /// </summary>
        protected virtual void OnStateEntered(uint stateId)
        {
            if (stateId == 0x7)
            {
                if (((uint)UnitId) == (uint)RoleSystem.MyId)
                {
                    Net.Send(new NetPacket.role_revive_list_fet_req());
                }
            }
            if (_entity != null)
            {
                _entity.OnStateEntered(stateId);
            }
        }
        protected virtual void OnStateLeave(uint stateId)
        {
            if (_entity != null)
            {
                _entity.OnStateLeave(stateId);
            }
        }
        #endregion

        #region game entity
        /// <summary>
        /// The factory may return null; EnterSight checks for that.
        /// </summary>
        static IGameEntity spawnEntity(GameUnit unit)
        {
            return Core.SafeSingleton<GameEntityFactory>.Current.SpawnEntity(unit);
        }
        /// <summary>
        /// Any current entity is detached first, and an entity still owned by another unit is taken
        /// from it, so each entity links to at most one unit and the back-references stay in step.
        /// A null argument returns false and leaves this unit with no entity.
        /// </summary>
        public bool AttachEntity(IGameEntity ent)
        {
            DetachEntity();

            if (ent != null)
            {
                if (ent.gameUnit != null)
                {
                    ent.gameUnit.DetachEntity();
                }
                _entity = ent;
                ent.gameUnit = this;
                _entity.SetPos(this.Pos.x, this.Pos.y);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only breaks the two-way link and hands back the old entity; it does not call LeaveSight
        /// on it.
        /// </summary>
        public IGameEntity DetachEntity()
        {
            IGameEntity oldEntity = _entity;
            if (_entity != null)
            {
                _entity.gameUnit = null;
                _entity = null;
            }
            return oldEntity;
        }
        #endregion

        #region state
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Leaving sight after the base call makes sure the entity is released whenever the unit is
        /// uninitialized.
        /// </summary>
        public override void Uninitialize()
        {
            base.Uninitialize();
            LeaveSight();
        }
        /// <summary>
        /// Expired units are purged first so that registry lookups made later in this frame skip
        /// dead objects. The entity position is copied back after the sync update, which may move
        /// the entity, and delayed damage is delivered last.
        /// </summary>
        public override void Update(float deltaSeconds)
        {
            base.Update(deltaSeconds);
            purgeExpiredUnits();

            if (_sightEntry != null)
            {
                _sightEntry.Update(deltaSeconds);
            }

            if (_synchro != null)
            {
                _synchro.Update(deltaSeconds);
            }

            updatePositionFromEntity();
            updateDamage(deltaSeconds);
        }
        #endregion

        private void updatePositionFromEntity()
        {
            if (_entity != null)
            {
                _position = this._entity.currentPos;
                _yaw = this._entity.currentYaw;
            }
        }
        /// <summary>
        /// Spawns an entity lazily through the factory and pushes the cached position before
        /// EnterSight, so the view appears where the unit was last placed.
        /// </summary>
        public virtual void EnterSight()
        {
            if (_entity == null)
            {
                _entity = spawnEntity(this);
            }
            if (_entity != null)
            {
                _entity.SetPos(this.Pos.x, this.Pos.y);
                _entity.EnterSight();
            }
        }
        /// <summary>
        /// _entity is cleared before entity.LeaveSight runs, so any code it reaches already sees
        /// InSight as false. Unlike DetachEntity, the entity's gameUnit back-reference is left as
        /// it is.
        /// </summary>
        public virtual void LeaveSight()
        {
            if (_entity != null)
            {
                IGameEntity entity = _entity;
                _entity = null;
                entity.LeaveSight();
            }
        }
        /// <summary>
        /// Simply whether an entity is attached, so AttachEntity also makes this true.
        /// </summary>
        public bool InSight
        {
            get
            {
                return _entity != null;
            }
        }

        public GameUnitSync Synchor
        {
            get { return _synchro; }
        }

        /// <summary>
        /// With sync and an entity, the move becomes a walk track point stamped with
        /// DateTime.Now.Ticks and handed to the sync object. Otherwise position and yaw are set
        /// directly and the speed v is dropped.
        /// </summary>
        public void PatchWalk(float x, float y, uint yaw, float v)
        {
            if (_synchro != null && _entity!=null)
            {
                GameUnitSync.Track.Point point = new GameUnitSync.Track.Point
                {
                    TimeFlg = DateTime.Now.Ticks,
                    Act = GameUnitSync.Track.TrackAct.TrackAct_Walk,
                    State = GameUnitSync.Track.TrackState.TrackState_None,
                    Location = new Cafe.Core.Vector2(x, y),
                    Prediction = new Cafe.Core.Vector2(x, y),
                    Yaw = yaw,
                    Speed = v,
                    TrackSeconds = 0
                };
                _synchro.Patch(point);
            }
            else
            {
                SetPos(x, y);
                SetYaw(yaw);
            }
        }
        /// <summary>
        /// Does the same as PatchWalk, but builds a stand point with zero speed.
        /// </summary>
        public virtual void PatchStand(float x, float y, uint yaw)
        {
            if (_synchro != null && _entity != null)
            {
                GameUnitSync.Track.Point point = new GameUnitSync.Track.Point
                {
                    TimeFlg = DateTime.Now.Ticks,
                    Act = GameUnitSync.Track.TrackAct.TrackAct_Stand,
                    State = GameUnitSync.Track.TrackState.TrackState_None,
                    Location = new Cafe.Core.Vector2(x, y),
                    Prediction = new Cafe.Core.Vector2(x, y),
                    Yaw = yaw,
                    Speed = 0,
                    TrackSeconds = 0
                };
                _synchro.Patch(point);
            }
            else
            {
                SetPos(x, y);
                SetYaw(yaw);
            }
        }

        /// <summary>
        /// The entity is told about the revive first, then SetPos updates the cache and pushes the
        /// same coordinates to the entity again.
        /// </summary>
        public void PatchRevive(float x, float y)
        {
            if (_entity != null)
            {
                _entity.OnRevive(x, y);
            }
            SetPos(x, y);
        }

        /// <summary>
        /// Runs after TargetSet or PatchTarget actually changes the target; subclasses override it.
        /// </summary>
        protected virtual void OnTargetChanged()
        {
        }

        /// <summary>
        /// Damage waiting for its DelaySeconds to run out; updateDamage drains it each Update.
        /// </summary>
        protected List<Model.Damage> _cacheDamages = new List<Model.Damage>();

        /// <summary>
        /// Skills whose id divided by 100 is 440, that is ids 44000 to 44099, also clear the sync
        /// track reached through the entity's back-reference. Nothing happens without an entity.
        /// </summary>
        public virtual void PathSkillCast(Model.SkillCast cast)
        {
            if (_entity != null)
            {
                _entity.OnSkillCast(cast);
                if ((uint)cast.SkillId / 100 == 440)
                {
                    _entity.gameUnit._synchro.Clear();
                }
            }
        }

        /// <summary>
        /// Nothing is shown yet; the damage is queued and delivered by a later updateDamage.
        /// </summary>
        public virtual void PatchDamage(Model.Damage da)
        {
            _cacheDamages.Add(da);
        }
        /// <summary>
        /// Each queued damage counts down by the frame time. Once below float.Epsilon it goes to an
        /// attached entity and is then removed, even when no entity was there to receive it.
        /// Example: delay 0.05 with 0.033 s frames leaves 0.017 after one frame and is delivered on
        /// the second.
        /// </summary>
        protected void updateDamage(float delta)
        {
            foreach (var da in _cacheDamages)
            {
                da.DelaySeconds -= delta;
                if (da.DelaySeconds < float.Epsilon && _entity != null)
                {
                    if (((uint)UnitId) == (uint)RoleSystem.MyId)
                    {
                        Log.Debug("damage data {0} {1}", da.SourceUnitId, da.TargetUnitId);
                    }
                    _entity.OnDamage(da);
                }
            }
            _cacheDamages.RemoveAll(e => e.DelaySeconds < float.Epsilon);
        }

        /// <summary>
        /// ReviveMax follows the four states, so its value is 4.
        /// </summary>
        public enum GameUnitState
        {
            Idlely,
            Walking,
            Dead,
            Reviving,

            ReviveMax,
        }
        /// <summary>
        /// Static registry shared by all units, mapping each unit id to the object that currently
        /// owns it.
        /// </summary>
        private static Dictionary<UnitID, Core.Object.ObjectID> _gameUnitSet = new Dictionary<UnitID, Core.Object.ObjectID>();
        /// <summary>
        /// Filled by finalizers and emptied by purgeExpiredUnits; every access is under a lock on
        /// this list.
        /// </summary>
        private static List<KeyValuePair<UnitID, Core.Object.ObjectID>> _expiredUnits = new List<KeyValuePair<UnitID, Core.Object.ObjectID>>();

        /// <summary>
        /// Ids are dropped from this list together with their registry entries in purgeExpiredUnits
        /// and KillAll.
        /// </summary>
        protected static List<Cafe.UnitID> sightPlayList = new List<Cafe.UnitID>();
    }

    /// <summary>
    /// A unit built from a Model.Role; its UnitId is the role id.
    /// </summary>
    public class GameRole : GameUnit
    {
        static public GameRole GetRole(Cafe.UnitID id)
        {
            return GameUnit.GetGameUnit<GameRole>(id);
        }
        /// <summary>
        /// Role ids are cast directly to unit ids, so both lookups use the same registry.
        /// </summary>
        static public GameRole GetRole(Cafe.Model.RoleID id)
        {
            return GameUnit.GetGameUnit<GameRole>((UnitID)id);
        }
        /// <summary>
        /// Built with ProtoID 0. The role's map position and direction go into the cached fields
        /// only, because no entity exists yet.
        /// </summary>
        public GameRole(Model.Role role)
            : base((Cafe.UnitID)role.Id, (Cafe.ProtoID)0)
        {
            Patch(role);
            SetProperty("Name", "UnnamedCharacter");
            SetPos(role.MapX, role.MapY);
            SetYaw(role.MapDir);
        }

        /// <summary>
        /// These getters read raw Core properties by name rather than through AttrID.
        /// </summary>
        public int GetHP()
        {
            return GetProperty("HP").ToInt();
        }
        public int GetHPMax()
        {
            return GetProperty("HPMax").ToInt();
        }

        public int GetMP()
        {
            return GetProperty("MP").ToInt();
        }
        public int GetMPMax()
        {
            return GetProperty("MPMax").ToInt();
        }
        public int GetAP()
        {
            return GetProperty("AP").ToInt();
        }
        public int GetAPMax()
        {
            return GetProperty("APMax").ToInt();
        }
        public int GetLv()
        {
            return GetProperty("LV").ToInt();
        }
        public int GetEXP()
        {
            return GetProperty("EXP").ToInt();
        }
        public int GetEXPMax()
        {
            return GetProperty("EXPMax").ToInt();
        }

        /// <summary>
        /// Fetches the role again from RoleSystem by the unit's id and patches it if found; for an
        /// unknown role nothing is patched.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Model.Role role = RoleSystem.GetRole((Model.RoleID)UnitId);
            if (role != null)
            {
                Patch(role);
            }
        }
        public override void Uninitialize()
        {
            base.Uninitialize();
        }
    }
    /// <summary>
    /// Adds nothing to GameMonster; it exists as its own type built from a Model.Npc.
    /// </summary>
    public class GameBoss : GameMonster
    {
        public GameBoss(Model.Npc npc)
            : base(npc)
        {
        }
    }
}
