/*
 * Named "SinglePlay" so that StateInitialize can switch to it; entering, updating and leaving it
 * do nothing.
 */
using Cafe.Core;

namespace Cafe.GameState
{
    public class StateSinglePlay : Core.State<Game>
    {
        public StateSinglePlay()
            : base("SinglePlay")
        {
        }

        protected override void OnEntered()
        {
        }

        protected override void OnExit()
        {
        }

        protected override void OnUpdate(float delta)
        {
        }
    }
}
