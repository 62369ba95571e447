/*
 * Defines the top-level game state machine and its single-player variant. Constructing a Game
 * exits any previous instance and takes its place in the static singleton. It then initializes all
 * core objects, registers the game systems and adds the initialize state. The Boot methods
 * construct a subclass and call Enter, returning null if Enter fails. Each update passes the frame
 * delta on to Core.Object.UpdateAll.
 */
using System;

using Cafe.Core;
using Cafe.GameState;

namespace Cafe
{
	public class Game : State<Game>
	{
        /// <summary>
        /// Shared by every Game subclass. Only the most recently constructed instance is kept here,
        /// and SinglePlay reads it through its own typed Current.
        /// </summary>
        protected static Game _singleton = null;
        public static Game Current
        {
            get { return _singleton; }
        }
        public static bool IsReady
        {
            // False before any game exists, and also while the Initialize state is still active.
            get { return Current != null && !Current.InState("Initialize"); }
        }

		public static Game BootClient()
		{
			// The constructor already stores the new game in _singleton, so this instance remains
			// the singleton even when Enter fails and null is returned.
			var game = new Client ();
			if (game.Enter ()) {
				return game;
			}
			return null;
		}
        public static Game BootSinglePlay()
        {
            var game = new SinglePlay();
            if (game.Enter())
            {
                return game;
            }
            return null;
        }

        protected Game(string game)
            : base(game)
        {
            // A newly constructed Game exits the previous one before replacing it, so only one
            // Game is held at a time.
            if (_singleton != null)
            {
                _singleton.Exit();
                _singleton = null;
            }

            _owner = this;
            _singleton = this;

            // Core objects are initialized before any game system is registered and before the
            // first state is added.
            Core.Object.InitializeAll();

            // Every Game construction registers this whole list again, in this order.
            GameSystem.Reg<AttributeSystem>();
            GameSystem.Reg<MessageTipSystem>();
            GameSystem.Reg<SceneSystem>();
            GameSystem.Reg<ChatSystem>();
            GameSystem.Reg<EquipDecomposeSystem>();
            GameSystem.Reg<FightSystem>();
            GameSystem.Reg<FriendSystem>();
            GameSystem.Reg<InventorySystem>();
            GameSystem.Reg<MallSystem>();
            GameSystem.Reg<MaskwordSystem>();
            GameSystem.Reg<NetSystem>();
            GameSystem.Reg<PlotSystem>();
            GameSystem.Reg<RoleSystem>();
            GameSystem.Reg<SkillSystem>();
            GameSystem.Reg<StorySystem>();
            GameSystem.Reg<LevelSystem>();
            GameSystem.Reg<QuestSystem>();
            GameSystem.Reg<NpcSystem>();
            GameSystem.Reg<RandomShopSystem>();
            GameSystem.Reg<ComposeSystem>();
            GameSystem.Reg<TeamSystem>();
            GameSystem.Reg<StatisticSystem>();
            GameSystem.Reg<GuildSystem>();
            GameSystem.Reg<SpawnSystem>();
            GameSystem.Reg<EquipSystem>();
            GameSystem.Reg<ReviveSystem>();
            GameSystem.Reg<SightSystem>();
            GameSystem.Reg<CombatSystem>();
            GameSystem.Reg<EquipEnhanceSystem>();
            GameSystem.Reg<ShortcutConfig>();
            GameSystem.Reg<CustomInfoSystem>();
            GameSystem.Reg<InputSystem>();
            GameSystem.Reg<ArenaSystem>();
            GameSystem.Reg<ShopSystem>();
            GameSystem.Reg<BuffSystem>();
            GameSystem.Reg<DojoSystem>();
            GameSystem.Reg<RpcSystem>();
            GameSystem.Reg<CampSystem>();
            GameSystem.Reg<CooldownSystem>();
            GameSystem.Reg<MailSystem>();
            GameSystem.Reg<MessageLoadingSystem>();
            GameSystem.Reg<MessageSystem>();
            GameSystem.Reg<DailySystem>();
            GameSystem.Reg<GuideSystem>();
            GameSystem.Reg<RealmSystem>();
            GameSystem.Reg<HeroSystem>();
            GameSystem.Reg<SkinSystem>();
            GameSystem.Reg<MatchSystem>();
            GameSystem.Reg<BadgeSystem>();
            GameSystem.Reg<AchievementSystem>();

            // The base constructor adds this state, so it comes before any state a subclass adds,
            // such as StateSinglePlay.
            AddState<StateInitialize>(true);
        }

        protected override void OnEntered()
        {
        }
        protected override void OnExit()
        {
        }
		protected override void OnUpdate(float delta)
		{
            // Core objects advance only through this call, which SinglePlay reaches by calling
            // base.OnUpdate.
            Core.Object.UpdateAll(delta);
		}
	}
    public class SinglePlay : Game
    {
        /// <summary>
        /// The as-cast returns null when the current game is a Game of another type.
        /// </summary>
        public static SinglePlay Current
        {
            get { return _singleton as SinglePlay; }
        }
        public SinglePlay()
            : base("Game")
        {
            // Runs after the base constructor, so this state is added after StateInitialize and
            // after all systems are registered.
            AddState<StateSinglePlay>();
        }

        protected override void OnEntered()
        {
        }
        protected override void OnExit()
        {
        }
        protected override void OnUpdate(float delta)
        {
            base.OnUpdate(delta);
        }
    }
}
