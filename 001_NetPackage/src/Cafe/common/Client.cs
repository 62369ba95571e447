/*
 * Client game object that registers the login, role-management and world states and sends the game
 * back to the "Initialize" state whenever a network-disconnect event arrives while it is entered.
 */
namespace Cafe
{
    public class Client : Game
    {
        public static Client Current
        {
            get
            {
                // Yields null unless the shared singleton really is a Client, because the as-cast
                // fails quietly.
                return (Game._singleton as Client);
            }
        }

        public Client()
            : base("Client")
        {
            AddState<Cafe.GameState.StateLogin>();
            AddState<Cafe.GameState.StateRoleManage>();
            AddState<Cafe.GameState.StateWorld>();
        }

        protected override void OnEntered()
        {
            base.OnEntered();

            GameEvent.Listen(this, EventID.NetDisconnected, OnNetDisconnected);
        }

        protected override void OnExit()
        {
            base.OnExit();

            GameEvent.Unlisten(this);
        }

        protected override void OnUpdate(float delta)
        {
            base.OnUpdate(delta);
        }

        public void OnNetDisconnected(GameEvent e)
        {
            GoState("Initialize");
        }
    }

}
