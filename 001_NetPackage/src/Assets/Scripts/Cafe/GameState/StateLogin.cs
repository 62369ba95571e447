/*
 * Login state. On entry it starts listening for S2C_ACCOUNT_LOGIN and wipes inventory bags, friend
 * info and mail info. The server's login reply then moves the game to RoleManage, and the listener
 * is removed again on exit.
 */
using Cafe.Core;
using Cafe.NetPacket;

namespace Cafe.GameState
{
    /// <summary>
    /// 登陆操作
    /// </summary>
    public class StateLogin : Core.State<Game>
    {
        public StateLogin()
            : base("Login") { }
        protected override void OnEntered()
        {

            Net.Listen(NetPacket.ID.S2C_ACCOUNT_LOGIN, S2C_ACCOUNT_LOGIN);
            // Bags are cleared only when the inventory singleton already exists.
            if (GameSystem.Singleton<InventorySystem>.Current != null)
            {
                GameSystem.Singleton<InventorySystem>.Current.ClearBags();
            }
            FriendSystem.RemoveAllInfo();
            MailSystem.Current.RemoveAllInfo ();

        }

        protected override void OnExit()
        {
            Net.Unlisten(NetPacket.ID.S2C_ACCOUNT_LOGIN, S2C_ACCOUNT_LOGIN);
        }

        protected override void OnUpdate(float delta)
        {
        }

        public void login_game_rsp(Event e)
        {
            GoState("RoleManage");
        }

        public void S2C_ACCOUNT_LOGIN(Event e)
        {
            GoState("RoleManage");
        }
    }
}
