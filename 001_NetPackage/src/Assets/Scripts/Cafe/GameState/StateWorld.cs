/*
 * World state. Entering it spawns the game world and only then notifies GameStateWorldEntered, so
 * listeners find the world already in place. Leaving it kills the current world when one exists.
 */
using Cafe.Core;
using Cafe.GameEvents;

namespace Cafe.GameState
{
    public class StateWorld : State<Game>
    {
        public StateWorld()
            : base("World")
        {
        }
        protected override void OnEntered()
        {
            GameWorld.SpawnGameWorld();
            GameEvent.Notify(EventID.GameStateWorldEntered);
        }

        protected override void OnExit()
        {
            if (GameWorld.Current != null)
            {
                GameWorld.Current.Kill();
            }
        }

        protected override void OnUpdate(float delta)
        {
        }
    }
}
