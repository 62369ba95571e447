/*
 * Defines a game-system singleton for assets whose Initialize, Uninitialize and per-frame Update
 * overrides only forward to the base class implementations.
 */
namespace Cafe
{
    /// <summary>
    /// AssetSystem
    /// </summary>
    public class AssetSystem : GameSystem.Singleton<AssetSystem>
    {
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
