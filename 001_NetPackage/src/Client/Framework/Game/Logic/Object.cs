/*
 * Keeps one registry of live objects and moves each one through a small lifecycle. Constructors
 * register each object with the private Manage singleton. Manage stores the object in a pool keyed
 * by id and, when the id is positive and the name is not empty, in a name table. After
 * InitializeAll has run once, each UpdateAll call walks the pool and acts on each object by its
 * State: Created objects are initialized, Initialized ones are updated, PendingKill ones are
 * killed, and Uninitialized ones are dropped. Name, FullName, Tag and State are kept in the
 * inherited property set.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Cafe.Core;

namespace Cafe.Core
{
    public partial class Object : PropertySet, IObject
    {
        //对象管理类
        private class Manage : SafeSingleton<Manage>
        {
            /// <summary>
            /// UpdateAllObjects does nothing until InitializeAllObjects sets this, so InitializeAll
            /// must run once before UpdateAll has any effect.
            /// </summary>
            private bool _initialized = false;
            private FinitePool<IObject> _object_pool = new FinitePool<IObject>();//对象池
            /// <summary>
            /// Maps a name to a pool id; when two objects share a name, the later registration
            /// overwrites the entry.
            /// </summary>
            private Dictionary<string, int> _object_dict = new Dictionary<string, int>();//名字快速查找表

            public ObjectID InjectObject(IObject obj)
            {
                int id = -1;

                //参数检查
                if (obj != null)
                {
                    //检查是否有重复添加
                    if (_object_pool.GetElement((int)obj.ObjectId) == obj)
                    {
                        // An object already stored under its own id is not added twice; its
                        // existing id is returned.
                        return obj.ObjectId;
                    }

                    //添加到对象池
                    id = _object_pool.AddElement(obj);

                    //检查名字不为空且添加到快速查找表中
                    if (id > 0 && obj.Name.Length > 0)
                    {
                        // An id of 0 or below, or an empty name, leaves the object reachable only
                        // by id.
                        _object_dict[obj.Name] = id;
                    }
                }

                return (ObjectID)id;
            }

            public IObject RejectObject(ObjectID id)
            {
                IObject obj = _object_pool.GetElement((int)id);

                if (obj != null)
                {
                    _object_pool.RemoveElement((int)id);

                    // The name entry is removed only if it still points at this id, so a later
                    // object that took over the same name stays findable.
                    if (_object_dict.ContainsKey(obj.Name) && _object_dict[obj.Name] == (int)id)
                    {
                        _object_dict.Remove(obj.Name);
                    }
                }

                return obj;
            }

            public IObject GetObject(ObjectID id)
            {
                return _object_pool.GetElement((int)id);
            }

            public IObject FindObject(string name)
            {
                //从名字加速集合搜索对象的存在性
                return _object_dict.ContainsKey(name) ?
                    _object_pool.GetElement(_object_dict[name]) : null;
            }

            public void InitializeAllObjects()
            {
                //初始化所有对象
                IObject[] objs = _object_pool.ToArray();
                if (objs != null)
                    foreach (IObject val in objs)
                    {
                        if (val != null)
                        {
                            val.Initialize();
                        }
                    }

                // This is set even when the pool is empty; objects created afterwards are
                // initialized by UpdateAllObjects through the Created case.
                _initialized = true;
            }

            public int UpdateAllObjects(float delta)
            {
                if (_initialized)
                {
                    // The loop walks the array taken here, while Kill and RejectObject change the
                    // pool itself.
                    IObject[] objs = _object_pool.ToArray();
                    if (objs != null)
                    {
                        int count = objs.Length;
                        for (int i = 0; i < count; ++i)
                        {
                            IObject obj = objs[i];

                            if (obj != null)
                            {
                                switch (obj.State)
                                {
                                    case ObjectState.Created:
                                        // If an override never moves State past Created,
                                        // Initialize is called again on every update.
                                        obj.Initialize();
                                        break;
                                    case ObjectState.Initialized:
                                        obj.Update(delta);
                                        break;
                                    case ObjectState.PendingKill:
                                        // Kill uninitializes and unregisters the object, so later
                                        // updates no longer visit it.
                                        obj.Kill();
                                        break;
                                    case ObjectState.Uninitialized:
                                        // Reached when Uninitialize was called without Kill; the
                                        // object is unregistered and its id cleared, so the
                                        // finalizer and Kill skip it.
                                        RejectObject(obj.ObjectId);
                                        obj.ObjectId = 0;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                return 0;
            }
        }

        //对象状态
        public enum ObjectState
        {
            Unknown = 0,
            Created = 1,
            Initialized = 2,
            PendingKill = 3,
            Uninitialized = 4,
        };

        //未命名对象计数
        private static int _unnamed_count = 0;

        //构造一个对象并注册
        public static T CreateObject<T>() where T : IObject, new()
        {
            T obj = Activator.CreateInstance<T>();
            // For a type derived from Object, the constructor has already registered the instance
            // and set ObjectId, so this call hits the duplicate check and returns that id.
            Manage.Current.InjectObject(obj);

            return obj;
        }

        //注册成为一个对象
        public static ObjectID ManageObject(IObject obj)
        {
            return Manage.Current.InjectObject(obj);
        }

        //根据ID获取已注册的对象
        public static IObject GetObject(ObjectID id)
        {
            return Manage.Current.GetObject(id);
        }

        public static T GetObject<T>(ObjectID id) where T : Object
        {
            return Manage.Current.GetObject(id) as T;
        }

        //根据名字获取已注册对象
        public static IObject FindObject(string name)
        {
            return Manage.Current.FindObject(name);
        }

        public static T FindObject<T>(string name) where T : Object
        {
            return Manage.Current.FindObject(name) as T;
        }

        //初始化管理着所有注册对象
        public static void InitializeAll()
        {
            Manage.Current.InitializeAllObjects();
        }

        //刷新管理着所有注册对象
        public static int UpdateAll(float delta)
        {
            return Manage.Current.UpdateAllObjects(delta);
        }

        public Object()
        {
            // Each unnamed object takes the next counter value, e.g. the first becomes Unnamed(1)
            // with FullName Cafe.Core.Object\Unnamed(1).
            Name = string.Format("Unnamed({0})", ++_unnamed_count);
            FullName = string.Format("Cafe.Core.Object\\{0}", Name);
            State = ObjectState.Created;

            //注册
            ObjectId = Manage.Current.InjectObject(this);
        }
        public Object(string name)
        {
            Name = name;
            FullName = string.Format("Cafe.Core.Object\\{0}", Name);
            State = ObjectState.Created;

            //注册
            ObjectId = Manage.Current.InjectObject(this);
        }
        ~Object()
        {
            // An id of 0 or below means the object was never registered or was already removed by
            // Kill or UpdateAll.
            if ((int)ObjectId > 0)
            {
                Manage.Current.RejectObject(ObjectId);
                ObjectId = 0;
            }
        }

        public ObjectID ObjectId { get; set; }
        public string Name 
        {
            get
            {
                return GetProperty("Name").ToString() ;
            }
        // Renaming after registration does not update the name table, so FindObject keeps using
        // the name stored at injection.
        set
        {
            SetProperty("Name", value);
        }
    }
    public string FullName 
        {
            get
            {
            return GetProperty("FullName").ToString();
        }
        set
        {
        SetProperty("FullName", value);
    }
    }
    public string Tag 
        {
            get
            {
        return GetProperty("Tag").ToString();
    }
            set
            {
        SetProperty("Tag", value);
    }
    }
    public bool PendingKill
        {
        get
        {
        return State == ObjectState.PendingKill;
    }
        set
        {
        // Setting false leaves State unchanged, so this property cannot move an object out of
        // PendingKill.
        State = value ? ObjectState.PendingKill : State;
    }
    }
    public bool Initialized
        {
        get
        {
        // PendingKill and Uninitialized also count as initialized here, because those states are
        // numbered above Initialized.
        return State >= ObjectState.Initialized;
    }
    }
    public bool Uninitialized
        {
            get
            {
        return State >= ObjectState.Uninitialized;
    }
    }
    public ObjectState State
        {
        get
        {
                return (ObjectState)GetProperty("State").ToInt();
            }
        private set
        {
        SetProperty("State", (int)value);
    }
    }

    public virtual void Initialize()
        {
        State = ObjectState.Initialized;
    }
    public virtual void Uninitialize()
        {
        State = ObjectState.Uninitialized;
    }
    public virtual void Update(float delta)
        {
    }
    public virtual void Kill()
        {
        // A second Kill does nothing, because the first one clears ObjectId.
        if ((int)ObjectId > 0)
            {
        Uninitialize();
        Manage.Current.RejectObject(ObjectId);
        ObjectId = 0;
    }
    }
}
}
