/*
 * Stores one uint per input key in CustomInfo, casting the key to a CustomInfo id and reading 0 as
 * unset. SetDefaultValues fills only keys still at 0. SetValue writes and raises
 * EventShortcutValueChanged, with the old and new values, only when the value actually changes.
 */
using Cafe.Core;
using Cafe.GameEvents;
using Cafe.Model;

namespace Cafe
{
    public class ShortcutConfig : GameSystem.Singleton<ShortcutConfig>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void SetDefaultValues()
        {
            SetDefaultValue(InputSystem.InputKey.UseSkill_1, 47001);
            SetDefaultValue(InputSystem.InputKey.UseSkill_2, 42001);
            SetDefaultValue(InputSystem.InputKey.UseSkill_3, 49001);
            SetDefaultValue(InputSystem.InputKey.RangedAttack, 31001);
            SetDefaultValue(InputSystem.InputKey.SitSkill, 39001);
            SetDefaultValue(InputSystem.InputKey.HadokenAttack, 70001);
            SetDefaultValue(InputSystem.InputKey.FootSkill, 37001);
        }

        /// <summary>
        /// A key that already holds any non-zero value keeps it, so repeated calls leave user
        /// choices alone.
        /// </summary>
        void SetDefaultValue(InputSystem.InputKey key, uint value)
        {
            if (GetValue(key) == 0)
                SetValue(key, value);
        }

        public uint GetValue(InputSystem.InputKey key)
        {
            return CustomInfo.GetValue((CustomInfo.CustomId)key);
        }

        public void SetValue(InputSystem.InputKey key, uint value)
        {
            var lastValue = GetValue(key);
            if (lastValue == value)
            {
                return;
            }

            CustomInfo.SetValue((CustomInfo.CustomId)key, value);
            GameEvent.Notify(new EventShortcutValueChanged((int)key, lastValue, value));
        }
    }
}
