/*
 * Singleton game system whose lifecycle overrides only defer to the base class; its one action,
 * the static ReceiveLogin, raises the LoginSucceed game event.
 */
using Cafe;
using Cafe.Core;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
    public class LoginSystem : GameSystem.Singleton<LoginSystem>
    {
        public LoginSystem()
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

        public static void ReceiveLogin()
        {
            GameEvent.Notify(EventID.LoginSucceed);
        }
    }
}
