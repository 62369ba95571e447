/*
 * Routes skill casts to whichever ICombatEntry was last passed to SelectEntry, aiming each cast at
 * the local player's current target.
 */
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.Core;
using Cafe.GameEvents;

namespace Cafe
{
    public class CombatSystem : GameSystem.Singleton<CombatSystem>
    {
        ICombatEntry _entry;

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

        public void SelectEntry(ICombatEntry entry)
        {
            _entry = entry;
        }

        public void SkillCast(WSkillPrototype.ID skill)
        {
            // Without a selected entry or a local player, the cast is dropped silently.
            if (_entry != null && LocalPlayer.Current != null)
            {
                _entry.SkillCast(skill, LocalPlayer.Current.Target);
            }
        }

        /// <summary>
        /// Receives forwarded casts: the skill id plus the target taken from
        /// LocalPlayer.Current.Target.
        /// </summary>
        public interface ICombatEntry
        {
            void SkillCast(WSkillPrototype.ID skill, UnitID target);
        }

        
    }
}
