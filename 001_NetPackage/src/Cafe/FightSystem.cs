/*
 * Holds the damage formula as a static helper; the singleton lifecycle methods only defer to the
 * base class.
 */
using UnityEngine;

namespace Cafe
{
    public class FightSystem : GameSystem.Singleton<FightSystem>
    {
        public FightSystem()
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

        /// <summary>
        /// calculate damage
        /// </summary>
        /// <returns>damage value</returns>
        public static float CalcDamage(bool crit, int attack, int defense, int amplifiedDamage = 0, int damageReduction = 0, int fixedDamage = 0)
        {
            // The first two factors multiply as ints, so an amplifiedDamage of 1 doubles the hit.
            // For example, attack 100, defense 40, a crit and fixedDamage 10 give 60*1*1.5+10 =
            // 100.
            float damage = (attack - defense) * (1 + amplifiedDamage - damageReduction) * (crit ? 1.5f : 1) + fixedDamage;
            // Zero, negative and near-zero results all come back as 0.
            return damage > 0.0001f ? damage : 0;
        }
    }
}
