using Cafe.Model;
using GameSystem;

namespace Cafe
{
    public class ComposeSystem : Singleton<ComposeSystem>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public static void SendComposeRequest(ulong comId)
        {
        }
    }
}
