/*
 * Runs one level: it loads the level's scene, then places the local player into it when the server
 * says so. Initialize subscribes to two network messages, creates the GameScene for the level and
 * sets the state to PendingLoad. Update starts the scene loader as soon as one exists and waits
 * for it to finish. It then marks the play Ready and sends level_play_begin_req for the scene. The
 * role_enter_level_ntf handler records the entry point and the map position, raises the role and
 * level events, and spawns the local player. Uninitialize unsubscribes and kills the local player
 * and the scene.
 */
namespace Cafe
{
    public class GameLevel : GamePlay, IGameLevel
    {
        public Model.LevelID LevelId
        {
            // Stored as an int property, so the getter converts the value back to Model.LevelID.
            get { return (Model.LevelID)GetProperty("LevelId").ToInt(); }
            private set { SetProperty("LevelId",(int)value); }
        }

        public GameScene CurrentScene { get; private set; }

        public GameLevel(Model.Level level)
        {
            LevelId = level.Id;
            Name = string.Format("GameLevel({0})", LevelId);
        }

        public override void Initialize()
        {
            base.Initialize();

            Net.Listen(this, NetPacket.ID.level_play_begin_rsp, role_enter_scene_rsp);
            Net.Listen(this, NetPacket.ID.role_enter_level_ntf, role_enter_level_ntf);

            var levelSystem = GameSystem.Singleton<LevelSystem>.Current;
            var lvl = levelSystem.GetLevel(LevelId);

            if (lvl != null)
            {
                // If Initialize runs again, the old scene is flagged for removal before the new
                // one replaces it.
                if (CurrentScene != null)
                {
                    CurrentScene.PendingKill = true;
                    CurrentScene = null;
                }

                CurrentScene = new GameScene((int)lvl.SceneId);
            }

            // This is set even when the level lookup returns null, so Update still asks the loader
            // to load by LevelId.
            State = GamePlayStae.PendingLoad;
        }
        public override void Uninitialize()
        {
            base.Uninitialize();
            Net.Unlisten(this);

            // The local player is torn down together with the level's scene.
            if (LocalPlayer.Current != null)
            {
                LocalPlayer.Current.Kill();
            }
            if (CurrentScene != null)
            {
                CurrentScene.Kill();
                CurrentScene = null;
            }
        }

        public override void Update(float delta)
        {
            base.Update(delta);
            // These two checks are not linked by else. If the loader is already complete, one
            // Update call can go from PendingLoad through Loading to Ready.
            if (State == GamePlayStae.PendingLoad)
            {
                if (App.CurrentSceneLoader != null)
                {
                    State = GamePlayStae.Loading;
                    App.CurrentSceneLoader.LoadLevel((int)LevelId);
                }
            }
            if (State == GamePlayStae.Loading)
            {
                if (App.CurrentSceneLoader != null && App.CurrentSceneLoader.Completed)
                {
                    State = GamePlayStae.Ready;

                    var levelSystem = GameSystem.Singleton<LevelSystem>.Current;
                    var lvl = levelSystem.GetLevel(LevelId);
                    if (lvl != null)
                    {
                        // The request is sent only once, because the state leaves Loading as soon
                        // as the loader completes.
                        Net.Send(new NetPacket.level_play_begin_req(lvl.SceneId));
                    }
                }
            }
        }

        public void role_enter_scene_rsp(Core.Event e)
        {

        }
        public void role_enter_level_ntf(Core.Event e)
        {
            NetPacket.role_enter_level_ntf ntf = e as NetPacket.role_enter_level_ntf;
            // Events that are not a role_enter_level_ntf are ignored.
            if (ntf != null)
            {
                // The static entry point is filled in field by field from the notification, with
                // no new object created.
                SceneSystem.NextEntryPoint.MapId = (int)ntf.level_id;
                SceneSystem.NextEntryPoint.Position.x = ntf.x;
                SceneSystem.NextEntryPoint.Position.y = ntf.y;

                var myself = RoleSystem.Myself();
                myself.MapId = ntf.level_id;
                myself.MapX = ntf.x;
                myself.MapY = ntf.y;
                myself.MapDir = ntf.direction;

                // This event and the level-entered event are raised after the map fields are
                // written, so listeners see the new position. Both are raised before the spawn.
                GameEvent.Notify(new GameEvents.EventPatchRoleInfo((int)myself.Id));

                GameEvent.Notify(new GameEvents.EventLevelEntered(ntf.level_id, ntf.release_time));

                LocalPlayer.Spawn(RoleSystem.Myself());
            }

        }
    }
}
