/*
 * Singleton game system whose Initialize and Uninitialize only defer to the base class; it keeps
 * no state of its own.
 */
using Cafe.Model;

namespace Cafe
{
    public class ComposeSystem : GameSystem.Singleton<ComposeSystem>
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
