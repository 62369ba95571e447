/*
 * First game state. Entering it boots every game system, then each update checks
 * SinglePlay.Current before Client.Current and moves to the matching state. While both are null,
 * the state stays where it is.
 */
using Cafe.Core;

namespace Cafe.GameState
{
    public class StateInitialize : State<Game>
    {
        public StateInitialize()
            : base("Initialize")
        {
        }

        protected override void OnEntered()
        {
            GameSystem.BootAll();
        }

        protected override void OnExit()
        {
        }

        protected override void OnUpdate(float delta)
        {
            if (SinglePlay.Current != null)
            {
                GoState("SinglePlay");
            }
            else if (Client.Current != null)
            {
                GoState("Login");
            }
        }
    }
}
