/*
 * Tracks cooldown channels on the client and reports which skills and carried items they affect.
 * Channel durations come from the w_cd table when the system starts. Each S2C_CD_FLAG packet holds
 * bitmasks of channels that have just started, and each set bit stores an expiry time in
 * _activeChannels. Skills and item prototypes list their channels in CdChannel: the time left is
 * the latest expiry among those channels, and the full length is the longest configured duration.
 * After a packet, skills and bag items that share a started channel raise cooldown events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.Model.Inventory;
using Cafe.NetPacket;

namespace Cafe
{
    public class CooldownSystem : GameSystem.Singleton<CooldownSystem>
    {
        /// <summary>
        /// Channel definitions from LoadTable, keyed by channel ID; channels missing here are
        /// ignored when a packet arrives.
        /// </summary>
        private Dictionary<WCooldown.ID, WCooldown> _cooldowns = new Dictionary<WCooldown.ID, WCooldown>();
        /// <summary>
        /// UTC expiry time for each channel a packet has started; entries are overwritten on
        /// restart and are not removed once they expire.
        /// </summary>
        private Dictionary<WCooldown.ID, DateTime> _activeChannels = new Dictionary<WCooldown.ID, DateTime>();

        public override void Initialize()
        {
            base.Initialize();
            // The table is loaded before the listener is added, so the first packet can already
            // find channel durations.
            LoadTable();
            Net.Listen(this, ID.S2C_CD_FLAG, S2C_CD_FLAG);
        }

        public override void Uninitialize()
        {
            Net.Unlisten(this);
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        private void LoadTable()
        {
            _cooldowns.Clear();
            foreach (w_cd config in QueryHelper<w_cd>.QueryAll())
            {
                WCooldown c = new WCooldown();
                c.Id = (WCooldown.ID)config.id;
                c.DurationMs = (uint)config.LastTime;
                c.Refer = (config.refer);
                // If two rows share an id, the later row replaces the earlier one.
                _cooldowns[c.Id] = c;
            }
        }

        public WCooldown GetCooldown(WCooldown.ID id)
        {
            // Returns null for an unknown channel; callers check for this before reading
            // DurationMs.
            return _cooldowns.ContainsKey(id) ? _cooldowns[id] : null;
        }
        
        /// <summary>
        /// Milliseconds until the last of the skill's active channels expires, e.g. channels ending
        /// in 1500 ms and 400 ms give 1500. If no channel matches, latest stays DateTime.MinValue
        /// and the result is not a positive wait.
        /// </summary>
        public int GetSkillCooldown(WSkillPrototype.ID skillId)
        {
            DateTime latest = DateTime.MinValue;
            var now = DateTime.UtcNow;
            WSkillPrototype skill = SkillSystem.Current.GetWSkillPrototype(skillId);
            if (skill != null)
            {
                foreach (WCooldown.ID i in skill.CdChannel)
                {
                    if (_activeChannels.ContainsKey(i))
                    {
                        latest = latest > _activeChannels[i] ? latest : _activeChannels[i];
                    }
                }
            }
            return (int)(latest - now).TotalMilliseconds;
        }

        /// <summary>
        /// Longest configured duration among the skill's channels, whether or not they are running;
        /// 0 if the skill or all its channels are unknown.
        /// </summary>
        public uint GetSkillCooldownMax(WSkillPrototype.ID skillId)
        {
            uint max = 0;
            WSkillPrototype skill = SkillSystem.Current.GetWSkillPrototype(skillId);
            if (skill != null)
            {
                foreach (WCooldown.ID i in skill.CdChannel)
                {
                    WCooldown cd = GetCooldown(i);
                    if (cd != null)
                    {
                        max = Math.Max(max, cd.DurationMs);
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// Works like GetSkillCooldown, but finds the channels through the item instance's
        /// prototype; an unknown item or prototype gives the same not-positive result.
        /// </summary>
        public int GetItemCooldown(ItemID itemId)
        {
            DateTime latest = DateTime.MinValue;
            var now = DateTime.UtcNow;
            Item it = InventorySystem.GetItem(itemId);
            if (it != null)
            {
                ItemPrototype item = InventorySystem.GetItemPrototype(it.ProtoId);
                if (item != null)
                {
                    foreach (WCooldown.ID i in item.CdChannel)
                    {
                        if (_activeChannels.ContainsKey(i))
                        {
                            latest = latest > _activeChannels[i] ? latest : _activeChannels[i];
                        }
                    }
                }
            }
            return (int)(latest - now).TotalMilliseconds;
        }

        /// <summary>
        /// Works like GetSkillCooldownMax, reached through the item instance and then its
        /// prototype.
        /// </summary>
        public uint GetItemCooldownMax(ItemID itemId)
        {
            uint max = 0;
            Item it = InventorySystem.GetItem(itemId);
            if (it != null)
            {
                ItemPrototype item = InventorySystem.GetItemPrototype(it.ProtoId);
                if (item != null)
                {
                    foreach (WCooldown.ID i in item.CdChannel)
                    {
                        WCooldown cd = GetCooldown(i);
                        if (cd != null)
                        {
                            max = Math.Max(max, cd.DurationMs);
                        }
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// Handles the cooldown packet: first it updates channel expiries, then it works out which
        /// skills and bag items changed and notifies them. Nothing happens if no local role exists.
        /// </summary>
        private void S2C_CD_FLAG(GameEvent e)
        {
            S2C_CD_FLAG s2c = e as S2C_CD_FLAG;
            if (s2c != null)
            {
                DateTime now = DateTime.UtcNow;
                Role self = RoleSystem.Myself();
                if (self != null)
                {
                    List<WCooldown.ID> chns = new List<WCooldown.ID>(); //使用到的chn
                    // Each word in flag covers 32 channels: word i holds channels i*32+1 through
                    // i*32+32.
                    for (int i = 0; i < s2c.flag.Length; i++) //每组32位
                    {
                        uint flag = s2c.flag[i];
                        // Role attribute 320+i is compared with word i; if they are equal, that
                        // whole word is skipped and none of its channels restart.
                        uint val = self.GetAttribute((AttrID)(320 + i)).ToUInt();
                        Log.Debug("[cd] flag={0} value=0x{1:X}", i, s2c.flag[i]);
                        if (val == flag) { continue; }
                        for (int j = 0; j < 32; j++)
                        {
                            bool on = Utility.check_bit(flag, j);
                            if (on)
                            {
                                // Channel IDs start at 1, so word 1 bit 3 gives 1*32+3+1 = 36.
                                WCooldown.ID chn = (WCooldown.ID)(i * 32 + j + 1);
                                WCooldown cd = GetCooldown(chn);
                                if (cd != null)
                                {
                                    chns.Add(chn);
                                    // A started channel always gets its full duration counted from
                                    // this packet's arrival, whatever time it had left before.
                                    _activeChannels[chn] = now.AddMilliseconds(cd.DurationMs);
                                    Log.Debug("[cd] actchn={0} left={1}", chn, cd.DurationMs);
                                }
                            }
                        }
                    }
                    // Skill and item events are only worked out when at least one known channel
                    // started.
                    if (chns.Count > 0)
                    {
                        Dictionary<WSkillPrototype.ID, uint> skillCooldown = new Dictionary<WSkillPrototype.ID, uint>();
                        SkillInfo[] skills = SkillSystem.Current.GetSkillInfos();
                        foreach (SkillInfo si in skills)
                        {
                            WSkillPrototype sp = SkillSystem.Current.GetWSkillPrototype(si.Id);
                            if (sp != null && sp.CdChannel != null)
                            {
                                foreach (WCooldown.ID cdid in chns)
                                {
                                    foreach (WCooldown.ID cid in sp.CdChannel)
                                    {
                                        if (cdid == cid)
                                        {
                                            // The first match seeds the entry with the skill's
                                            // time left, which already includes the expiries set
                                            // above. Later matches raise it to the longest started
                                            // duration.
                                            if (!skillCooldown.ContainsKey(sp.Id)) { skillCooldown[sp.Id] = (uint)GetSkillCooldown(sp.Id); }
                                            skillCooldown[sp.Id] = Math.Max(GetCooldown(cid).DurationMs, skillCooldown[sp.Id]);
                                            Log.Debug("[cd] skill={0} chn={1}", sp.Id, cid);
                                        }
                                    }
                                }
                            }
                        }
                        foreach (KeyValuePair<WSkillPrototype.ID, uint> kp in skillCooldown)
                        {
                            Log.Debug("[cd] skill={0} left={1}", kp.Key, kp.Value);
                            // An event is only raised when the time left now is shorter than the
                            // computed value. Right after the update, a channel of 3000 ms reads
                            // just under 3000 once it is cut to whole milliseconds.
                            if (GetSkillCooldown(kp.Key) < kp.Value)
                            {
                                GameEvent.Notify(new EventCooldownSkill((uint)kp.Key, kp.Value));
                            }
                        }
                        //Item
                        Dictionary<ItemID, uint> itemCooldown = new Dictionary<ItemID, uint>();
                        CarryBag bag = InventorySystem.GetCarryBag();
                        // Takes a snapshot of the filled carry-bag slots from 0 to Capacity-1;
                        // empty slots are dropped.
                        List<Item> itemList = Enumerable.Range(0, bag.Capacity).Select(i => bag.GetSlot((Container.Slot)i)).Where(x => x != null).ToList();
                        foreach (Item si in itemList)
                        {
                            ItemPrototype ip = InventorySystem.GetItemPrototype(si.ProtoId);
                            if (ip != null && ip.CdChannel != null)
                            {
                                foreach (WCooldown.ID cdid in chns)
                                {
                                    foreach (WCooldown.ID cid in ip.CdChannel)
                                    {
                                        if (cdid == cid)
                                        {
                                            // Entries are keyed by the prototype's Id, but the
                                            // first value is read through this item instance.
                                            // Several bag items with the same prototype therefore
                                            // share one entry, seeded by the first of them.
                                            if (!itemCooldown.ContainsKey(ip.Id)) { itemCooldown[ip.Id] = (uint)GetItemCooldown(si.Id); }
                                            itemCooldown[ip.Id] = Math.Max(GetCooldown(cid).DurationMs, itemCooldown[ip.Id]);
                                        }
                                    }
                                }
                            }
                        }
                        foreach (KeyValuePair<ItemID, uint> kp in itemCooldown)
                        {
                            // Items follow the same rule as skills: an event is raised only when
                            // the time left is below the collected value, and it carries the key
                            // as a uint.
                            if (GetItemCooldown(kp.Key) < kp.Value)
                            {
                                GameEvent.Notify(new EventCooldownItem((uint)kp.Key, kp.Value));
                            }
                        }
                    }
                }
            }
        }
    }
}
