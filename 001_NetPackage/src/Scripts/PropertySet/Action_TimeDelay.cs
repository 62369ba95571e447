/*
 * A delay action. Its constructor names it, tags it under time/delay and sets a default Second
 * property of 3, the number of seconds to wait. The props constructor takes an existing property
 * set instead. Each lifecycle method forwards to the base action, which updates the stored state.
 */
namespace Cafe.Story.Actions
{
    /// <summary>
    /// 延时 动作
    /// </summary>
    public class TimeDelay : Story.Action
    {
        public TimeDelay()
        {
            SetProperty("ActionName", "延时");
            SetProperty("Tag", "时间/延时");
            SetProperty("Second", 3); //要延时的秒数
        }

        public TimeDelay(Cafe.Core.PropertySet props)
            : base(props)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public	virtual void Start()
        {
            base.Start();
        }

        public	virtual void End()
        {
            base.End();
        }

        public virtual void Update()
        {
            base.Update();
        }

    }
}
