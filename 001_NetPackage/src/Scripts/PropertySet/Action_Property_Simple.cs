/*
 * Base class for story actions that keeps every setting, its state included, as a named property
 * in its PropertySet. The state is stored as an int under "State" and moves to Initialized on
 * Initialize, Running on Start and PendingExit on End. Subclasses override these hooks and call
 * the base to keep the stored state current. They add their own properties in their constructors.
 */
namespace Cafe.Story
{
    public class Action :Cafe.Core.PropertySet
    {

        public Action()
        {
            //记录动作名。
            SetProperty("ActionName", "来命名动作");
            SetProperty("Tag", "");
        }

        /// <summary>
        /// Builds an action from an existing property set and skips the default constructor's name
        /// and tag assignments.
        /// </summary>
        public Action(Cafe.Core.PropertySet props)
            : base(props)
        {
        }

        /// <summary>
        /// State is kept as an int property and GetState casts it straight back, so an int with no
        /// matching member yields an unnamed State value.
        /// </summary>
        public enum State
        {
            Unknown = 0,    //未知
            Initialized = 1, //初始化
            Running = 2, //活动状态
            PendingExit = 3, //画面消失,正在退出。
            Ended = 4, //动作自然结束
        }

        public Action.State GetState()
        {
            return (Action.State)GetProperty("State").ToInt();
        }

        public virtual void Initialize()
        {
            SetProperty("State", (int)State.Initialized);
        }

        public virtual void Uninitialize()
        {
        }

        public virtual void Start()
        {
            SetProperty("State", (int)State.Running);
        }

        public virtual void End()
        {
            SetProperty("State", (int)State.PendingExit);
        }

        public virtual void Update()
        {
        }

    }
}
