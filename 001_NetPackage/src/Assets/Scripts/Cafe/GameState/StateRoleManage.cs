/*
 * Role selection state. On entry it registers its server handlers, announces LoginSucceed and
 * requests the account's role list. Creating a role triggers an immediate game-enter request for
 * the new role id, and the server's game-enter reply switches to the World state.
 */
using Cafe.Core;
using Cafe.Character;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.Packets;
using Cafe.NetPacket;

using UnityEngine;
namespace Cafe.GameState
{
    public class StateRoleManage : Core.State<Game>
    {
        public StateRoleManage()
            :base("RoleManage")
        {
        }

        protected override void OnEntered()
        {
            // Handlers are registered with this state as owner, so the single Unlisten(this) in
            // OnExit drops all three.
            Net.Listen(this, NetPacket.ID.S2C_ROLE_DELETE, S2C_ROLE_DELETE);
            Net.Listen(this, NetPacket.ID.S2C_GAME_ENTER, S2C_GAME_ENTER);
            Net.Listen(this, NetPacket.ID.S2C_ACCOUNT_ROLE_CREATE, S2C_ACCOUNT_ROLE_CREATE);
            GameEvent.Notify(EventID.LoginSucceed);
            Net.Send(new C2S_ACCOUNT_ROLE_LIST_FET());
        }

        protected override void OnExit()
        {
            Net.Unlisten(this);
        }

        protected override void OnUpdate(float delta)
        {
        }

        #region 游戏服务器交互
        public void S2C_GAME_ENTER(Event e)
        {
            GoState("World");
        }
        public void S2C_ACCOUNT_ROLE_CREATE(Event e)
        {
            // The as cast yields null for any other event type, and that case is skipped.
            NetPacket.S2C_ACCOUNT_ROLE_CREATE _proto = e as NetPacket.S2C_ACCOUNT_ROLE_CREATE;
            if(_proto != null)
                Net.Send(new C2S_GAME_ENTER(_proto.role_id));
        }
        public void S2C_ROLE_DELETE(Event e)
        {
            S2C_ROLE_DELETE _proto = e as S2C_ROLE_DELETE;
            if (_proto != null)
            {
            }
        }
        #endregion
    }
}
