/*
 * Singleton game system holding the static NextEntryPoint, a map id plus position. Initialize runs
 * its own LoadTable, which has no body, then the Model.Scene table load, then resets
 * NextEntryPoint to a fresh EntryPoint with MapId 0.
 */
using Cafe.Core;
using Cafe.NetPacket;
using Cafe.GameEvents;
using Cafe.Model;

namespace Cafe
{
    public class SceneSystem : GameSystem.Singleton<SceneSystem>
    {
	    /// <summary>
	    /// Replaced by each Initialize, so references taken earlier keep pointing at the old
	    /// object.
	    /// </summary>
	    public static EntryPoint NextEntryPoint { get; set; }

        public SceneSystem()
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            LoadTable();
            Model.Scene.LoadTable();

            NextEntryPoint = new EntryPoint();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }
        
        public void LoadTable()
        {
        }

        public class EntryPoint
        {
            public int MapId;
            public Vector2 Position;

            public EntryPoint()
            {
                Position = new Vector2();
            }
        }
    }
}
