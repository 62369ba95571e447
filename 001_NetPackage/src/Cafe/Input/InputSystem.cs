/*
 * Turns skill key presses into attacks by the local player: FireKey looks up the skill id bound to
 * a key in the current shortcut configuration and starts that attack on the local player's entity.
 * GetSkills reads the same bindings for each skill key, in key order. Both methods take the skill
 * range from the SkillStart and SkillEnd aliases.
 */
using System.Collections.Generic;
using Cafe.Model;


namespace Cafe
{
    public class InputSystem : GameSystem.Singleton<InputSystem>
    {
        public enum InputKey : int
        {
            Default = 18,
            //技能
            WeaponSkill_1 = 19,
            WeaponSkill_2 = 20,
            WeaponSkill_3 = 21,

            UseSkill_1 = 22,
            UseSkill_2 = 23,
            UseSkill_3 = 24,

            CurAttack = 25,
            RangedAttack = 26,
            SitSkill = 27,
            HadokenAttack = 28,
            FootSkill = 29,     //踹


            Max = 11,
            /// <summary>
            /// A new skill key must sit between these aliases with a consecutive value, or the
            /// range check and the loop below will miss it.
            /// </summary>
            SkillStart = WeaponSkill_1,
            SkillEnd = FootSkill,
        }

        public InputSystem()
        {
        }
        bool[] _enableKeys = new bool[(int)InputKey.Max];
        public override void Initialize()
        {
            base.Initialize();
            for (int i = 0; i < (int)InputKey.Max; ++i)
                _enableKeys[i] = true;
        }
        public override void Uninitialize()
        {
            base.Uninitialize();
        }
        public override void Update(float delta)
        {
            base.Update(delta);
        }

        public void FireKey(InputKey key)
        {
            // Keys outside the skill range, such as Default, do nothing; for example,
            // WeaponSkill_2 (20) lies within 19..29 and passes.
            if (key >= InputKey.SkillStart && key <= InputKey.SkillEnd)
            {
                uint skillid = ShortcutConfig.Current.GetValue(key);
                // The key press is dropped when there is no local player or its entity does not
                // exist yet.
                if (LocalPlayer.Current != null && LocalPlayer.Current.Entity != null)
                {
                    LocalPlayer.Current.Entity.StartAttack(skillid);
                }
            }
        }

        public WSkillPrototype.ID[] GetSkills()
        {
            List<WSkillPrototype.ID> skills = new List<WSkillPrototype.ID>();
            // Incrementing the enum walks values 19 through 29, giving eleven entries, so index 0
            // holds WeaponSkill_1's binding.
            for (InputKey i = InputKey.SkillStart; i <= InputKey.SkillEnd; ++i)
            {
                skills.Add((WSkillPrototype.ID)ShortcutConfig.Current.GetValue(i));
            }
            return skills.ToArray();
        }
    }
}
