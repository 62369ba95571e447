/*
 * Checks how the role's 64 stored custom values carry the skill shortcuts between the client and a
 * loopback server. Entering the world writes seven default skill keys, each saved with the full
 * 256-byte block. ShortcutConfig changes one value, raises ShortcutValueChanged and saves again.
 * The test then fetches the block back and checks that the returned values replace what was held
 * and reach InputSystem's skill list. CustomInfo is emptied first so the run starts from a known
 * block.
 */
using System;
using System.Linq;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // Custom info (the role's 64 stored values), the skill shortcuts kept in it, and the keys that fire them.
    [Collection("host")]
    public class InputTests
    {
        /// <summary>
        /// The saved request starts with a 4-byte length, followed by one uint per InputKey. The
        /// value for a key therefore sits at 4 + 4 * key; for UseSkill_3 (key 24, as the event
        /// below reports) that is byte 100.
        /// </summary>
        static uint Value(byte[] req, InputSystem.InputKey key) => BitConverter.ToUInt32(req, 4 + 4 * (int)key);

        [Fact]
        public void ShortcutsTakeTheirDefaultsAreSavedAndLoadedAndListTheSkills()
        {
            // Starts from 256 zero bytes so that values left by an earlier test in the "host"
            // collection cannot show up as stored shortcuts.
            CustomInfo.Deserialize(new byte[256]);
            using (var server = Online.InWorld())
            {
                // Entering the world sets the 7 default skill keys, each saved with update_role_custom_info_req {length, 256 bytes}.
                byte[] saved = null;
                // One save arrives per default key, seven in all, and only the last is kept. Each
                // save carries the whole block, so the last one must hold all seven defaults at
                // once.
                for (var i = 0; i < 7; i++) saved = server.Sent("update_role_custom_info_req");
                Assert.Equal(256u, BitConverter.ToUInt32(saved, 0));
                Assert.Equal((47001u, 42001u, 49001u, 31001u, 39001u, 70001u, 37001u), (Value(saved, InputSystem.InputKey.UseSkill_1), Value(saved, InputSystem.InputKey.UseSkill_2),
                    Value(saved, InputSystem.InputKey.UseSkill_3), Value(saved, InputSystem.InputKey.RangedAttack), Value(saved, InputSystem.InputKey.SitSkill),
                    Value(saved, InputSystem.InputKey.HadokenAttack), Value(saved, InputSystem.InputKey.FootSkill)));

                var shortcuts = ShortcutConfig.Current;
                EventShortcutValueChanged changed = null;
                // SetValue raises the event before it returns, so the handler can be removed
                // straight after the call and the captured event is already set.
                GameEvent.Listen(this, EventID.ShortcutValueChanged, e => changed = (EventShortcutValueChanged)e);
                shortcuts.SetValue(InputSystem.InputKey.UseSkill_3, 49002);
                GameEvent.Unlisten(this);
                Assert.Equal((24, 49001, 49002), (changed.GetProperty("key").ToInt(), changed.GetProperty("old").ToInt(), changed.GetProperty("new").ToInt()));
                // Changing a shortcut saves the block again, and the new value 49002 appears in
                // the next request.
                Assert.Equal(49002u, Value(server.Sent("update_role_custom_info_req"), InputSystem.InputKey.UseSkill_3));

                // The stored values come back with get_role_custom_info_rsp {field count, 256 bytes}.
                CustomInfo.Fetch();
                Assert.NotNull(server.Sent("get_role_custom_info_req"));
                var stored = new byte[256];
                BitConverter.GetBytes(42002u).CopyTo(stored, 4 * (int)InputSystem.InputKey.UseSkill_1);
                // The response body is 260 bytes: the field count 64, then the 256-byte block.
                // Inside the block a key's value sits at 4 * key, with no length prefix.
                Assert.NotNull(server.Push("get_role_custom_info_rsp", Wire.Pad(260, 64u, stored), EventID.CustomValue));
                // The fetched block replaces every value. UseSkill_2 held its default 42001 before
                // the fetch, but it reads 0 now because that slot in the block is zero.
                Assert.Equal((42002u, 0u), (shortcuts.GetValue(InputSystem.InputKey.UseSkill_1), shortcuts.GetValue(InputSystem.InputKey.UseSkill_2)));

                // GetSkills is indexed from SkillStart, so UseSkill_1's skill is read at
                // UseSkill_1 - SkillStart.
                Assert.Equal((WSkillPrototype.ID)42002, InputSystem.Current.GetSkills()[InputSystem.InputKey.UseSkill_1 - InputSystem.InputKey.SkillStart]);
            }
        }
    }
}
