/*
 * Tests skill-list paging, skill upgrades, current-magic frames and cooldown flags over loopback.
 * SkillPage builds one list page, and Known reads the skill ids the system holds in sorted order.
 * The list test runs a second world after a first one has been torn down. It checks that each
 * event comes once, in the order of the frames.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // SkillSystem (skill list, upgrade, current magic) and CooldownSystem (S2C_CD_FLAG), over loopback.
    [Collection("host")]
    public class SkillTests
    {
        /// <summary>A get_magic_list_rsp page: 8 x {magic id, exp, body/arm/head/leg bonus}, then is_last.</summary>
        static byte[] SkillPage(bool last, params uint[] ids)
        {
            // Eight 16-byte entries are 128 bytes, and the last byte is the is_last flag.
            var body = new byte[129];
            for (var i = 0; i < ids.Length; i++)
                Online.Body(ids[i], 50u + (uint)i, (ushort)1, (ushort)2, (ushort)3, (ushort)4).CopyTo(body, i * 16);
            body[128] = (byte)(last ? 1 : 0);
            return body;
        }

        /// <summary>
        /// Returns the ids sorted, so that asserts do not depend on the system's order.
        /// </summary>
        static WSkillPrototype.ID[] Known()
        {
            return SkillSystem.Current.GetSkillInfos().Select(s => s.Id).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void SkillListPagesUpgradesAndCurrentMagicPatchTheSkillsAndTheRoleOnceAfterAReboot()
        {
            var events = new List<EventID>();
            Cafe.GameEvents.EventSkillLevelUp up = null;
            GameEvent.Listen(this, EventID.SkillLevelUp, e => up = (Cafe.GameEvents.EventSkillLevelUp)e);
            foreach (var id in new[] { EventID.GetSkillList, EventID.SkillLevelUp, EventID.ChangeCurSkill, EventID.UnitMagicUpdated, EventID.AddVirtue })
                GameEvent.Listen(this, id, e => events.Add((EventID)e.EventId));
            try
            {
                // A first world is opened and closed so that the second runs after a reboot. A
                // listener left from the first world would show up as doubled events.
                using (Online.InWorld()) { }
                using (var server = Online.InWorld())
                {
                    SkillSystem.Current.SendGetSkillListReq();
                    Assert.NotNull(server.Sent("get_magic_list_req"));
                    server.Send("get_magic_list_rsp", SkillPage(false, 4101));
                    server.Send("get_magic_list_rsp", SkillPage(true, 4201));
                    // Only the last page raises GetSkillList, so the first event means both pages
                    // are in.
                    Assert.True(Online.Until(() => events.Count > 0, 5));
                    Assert.Equal(new[] { (WSkillPrototype.ID)4101, (WSkillPrototype.ID)4201 }, Known());
                    var info = SkillSystem.Current.GetSkillInfo((WSkillPrototype.ID)4101);
                    // 4101 sat in slot 0, so exp is 50, and the bonuses are 1, 2, 3 and 4 in body,
                    // arm, head, leg order.
                    Assert.Equal((50u, 1u, 2u, 3u, 4u), (info.Exp, info.BodyAtkBonus, info.ArmAtkBonus, info.HeadAtkBonus, info.LegAtkBonus));
                    // a list after a finished one starts afresh
                    server.Send("get_magic_list_rsp", SkillPage(true, 4301));
                    Assert.True(Online.Until(() => events.Count > 1, 5));
                    Assert.Equal(new[] { (WSkillPrototype.ID)4301 }, Known());
                    // Exactly one GetSkillList per finished list, from this client only.
                    Assert.Equal(new[] { EventID.GetSkillList, EventID.GetSkillList }, events);
                    events.Clear();

                    // upgrade: 4101 (level 1 of 4100) becomes 4102
                    server.Send("get_magic_list_rsp", SkillPage(true, 4101));
                    server.Send("magic_upgrade_rsp", Online.Body(4101u, 4102u));
                    Assert.True(Online.Until(() => events.Contains(EventID.SkillLevelUp), 5));
                    Assert.Equal(new[] { (WSkillPrototype.ID)4102 }, Known());
                    // The upgrade replaces id 4101 with 4102, which reads as level 2.
                    Assert.Equal(2u, SkillSystem.Current.GetSkillLevel(4102));
                    Assert.Equal((4101u, 4102u), (up.OldSkillId, up.NewSkillId));

                    // the current magic, mine and another unit's
                    server.Send("notify_cur_magic_rsp", Online.Body(4201u));
                    Assert.True(Online.Until(() => events.Contains(EventID.ChangeCurSkill), 5));
                    Assert.Equal(4201u, RoleSystem.Myself().MagicId);
                    // Role 5 is spawned first, so the other unit's magic change has a role to
                    // patch.
                    RoleSystem.GetOrSpawnRole((RoleID)5);
                    server.Send("notify_unit_mod_magic_rsp", Online.Body(5u, 4301u));
                    server.Send("magic_virtue_upgrade_rsp", Online.Body(4102u, 2u, 15u));
                    Assert.True(Online.Until(() => events.Contains(EventID.AddVirtue), 5));
                    Assert.Equal(4301u, RoleSystem.GetRole((RoleID)5).MagicId);
                    // Each of the five listened ids arrived once and in the order their frames
                    // were sent.
                    Assert.Equal(new[] { EventID.GetSkillList, EventID.SkillLevelUp, EventID.ChangeCurSkill, EventID.UnitMagicUpdated, EventID.AddVirtue }, events);
                }
            }
            finally { GameEvent.Unlisten(this); }
        }

        [Fact]
        public void CooldownFlagsStartTheChannelsOfTheSkillsAndGoodsThatUseThem()
        {
            var cooling = new List<(uint Skill, uint Ms)>();
            var items = new List<(uint Proto, uint Ms)>();
            GameEvent.Listen(this, EventID.CooldownSkill, e => cooling.Add((((Cafe.GameEvents.EventCooldownSkill)e).SkillId, ((Cafe.GameEvents.EventCooldownSkill)e).Ms)));
            GameEvent.Listen(this, EventID.CooldownItem, e => items.Add((((Cafe.GameEvents.EventCooldownItem)e).ItemProtoId, ((Cafe.GameEvents.EventCooldownItem)e).Ms)));
            try
            {
                using (var server = Online.InWorld())
                {
                    // 4101 cools on channel 1 (skill, 10 s), 1000 on channel 3; goods 3001 in the carry bag on channel 2 (item, 5 s)
                    server.Send("get_magic_list_rsp", SkillPage(true, 4101, 1000));
                    // The body holds instance 101, prototype 3001 and count 2 in a zero-filled
                    // 128-byte list.
                    server.Send("S2C_BACKPACK_ITEM_LIST", Wire.Pad(128, 101ul, 3001u, 2u));
                    // The item must be in the inventory before the flags arrive, or there would be
                    // no goods to put on channel 2.
                    Assert.True(Online.Until(() => InventorySystem.GetItem((ItemID)101) != null, 5));
                    // Bits 0 and 1 set channels 1 and 2. Channel 3, used by skill 1000, stays off.
                    server.Send("S2C_CD_FLAG", Wire.Pad(16, 0b11u));
                    Assert.True(Online.Until(() => cooling.Count > 0 && items.Count > 0, 5));
                    // Only 4101 cools, for 10000 ms, which is the 10 s channel length in
                    // milliseconds.
                    Assert.Equal(new[] { (4101u, 10000u) }, cooling);
                    Assert.Equal(new[] { (3001u, 5000u) }, items);
                    // The ranges allow for time that passed after the flag arrived.
                    Assert.InRange(GameSystem.Singleton<CooldownSystem>.Current.GetItemCooldown((ItemID)101), 4000, 5000);
                    var cooldowns = GameSystem.Singleton<CooldownSystem>.Current;
                    Assert.InRange(cooldowns.GetSkillCooldown((WSkillPrototype.ID)4101), 9000, 10000);
                    // A negative remaining time means skill 1000 is not cooling.
                    Assert.True(cooldowns.GetSkillCooldown((WSkillPrototype.ID)1000) < 0);
                    Assert.Equal(10000u, cooldowns.GetSkillCooldownMax((WSkillPrototype.ID)4101));
                }
            }
            finally { GameEvent.Unlisten(this); }
        }
    }
}
