/*
 * Game-side NPC unit, looked up by unit id and either built or refreshed from an Npc model. A new
 * NPC takes its prototype's defaults first and then the model's own values. The Prototype property
 * fetches those defaults from the NpcSystem singleton by proto id.
 */
using Cafe.Model;

namespace Cafe
{
    public partial class GameNPC : GameUnit
    {
        #region
        public static GameNPC GetNPC(UnitID id)
        {
            return GameUnit.GetGameUnit<GameNPC>(id);
        }

        /// <summary>
        /// Reuses an existing unit with this id, so a repeated server snapshot patches it in place
        /// instead of creating a duplicate.
        /// </summary>
        public static GameNPC SpawnOrPatch(Cafe.Model.Npc npc)
        {
            var actor = GetNPC(npc.Id);
            if (actor == null)
            {
                actor = new GameNPC(npc);
            }
            else
            {
                actor.Patch(npc);
            }

            return actor;
        }
        
        public GameNPC(Cafe.Model.Npc npc)
            : base(npc.Id, (ProtoID)npc.ProtoId)
        {
            // The prototype is patched in first so that values from the npc model override the
            // prototype's defaults.
            if(Prototype != null)
            {
                Patch(Prototype);
            }

            Patch(npc);
        }
        #endregion
    }

    public partial class GameNPC
    {
        #region

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        #endregion

        #region

        public override void Update(float deltaSeconds)
        {
            base.Update(deltaSeconds);
        }
        #endregion

        #region
        public Cafe.Model.NpcPrototype Prototype
        {
            get
            {
                return GameSystem.Singleton<NpcSystem>.Current.GetNpcProto((NpcPrototype.ID)(ProtoId));
            }
        }
        #endregion
    }

}
