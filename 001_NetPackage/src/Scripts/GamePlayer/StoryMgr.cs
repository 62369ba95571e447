/*
 * Singleton task and story system whose constructor and lifecycle overrides (Initialize,
 * Uninitialize, Update) only forward to the base class and hold no state of their own.
 */
using Cafe.GameEvents;
using Cafe.NetPacket;
using Cafe.Core;
using Cafe.Model;

namespace Cafe
{
    /// <summary>
    ///     任务、剧情系统
    /// </summary>
    public class StorySystem : GameSystem.Singleton<StorySystem>
    {
        public StorySystem()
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

        public override void Update(float delta)
        {
            base.Update(delta);
        }
    }
}
