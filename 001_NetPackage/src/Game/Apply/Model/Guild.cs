/*
 * Partial class holding one guild's state: identity and text, level and experience, member count,
 * funds, the stone's ids, position and level, the leader, announcement and manifesto, upgrade
 * levels, the member list and one aura id per aura category. The constructor creates empty Members
 * and AuraIds, so both start non-null, though their public setters allow replacing them. No member
 * has logic; other code fills and reads the values.
 */
using Cafe.DB;
using System.Collections.Generic;
namespace Cafe.Model
{
    public partial class Guild
    {
        public Guild.ID Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Desc
        {
            get;
            set;
        }
        public uint Icon
        {
            get;
            set;
        }
        public uint Level
        {
            get;
            set;
        }
        /// <summary>
        /// CurLevel is stored beside Level, and nothing here relates the two.
        /// </summary>
        public uint CurLevel
        {
            get;
            set;
        }
        public uint Exp
        {
            get;
            set;
        }
        public uint MemberCount
        {
            get;
            set;
        }
        public uint Honer
        {
            get;
            set;
        }
        public uint Money
        {
            get;
            set;
        }
        public uint CurHp
        {
            get;
            set;
        }
        public uint StoneInstanceId
        {
            get;
            set;
        }
        public uint StoneId
        {
            get;
            set;
        }
        public int StoneX
        {
            get;
            set;
        }
        public int StoneY
        {
            get;
            set;
        }
        public uint StoneLevelId
        {
            get;
            set;
        }
        public RoleID LeaderId
        {
            get;
            set;
        }
        public string LeaderName
        {
            get;
            set;
        }
        public string Announce
        {
            get;
            set;
        }
        public string Manifesto
        {
            get;
            set;
        }
        public uint BuffLevel
        {
            get;
            set;
        }
        public uint GuardLevel
        {
            get;
            set;
        }
        public uint SkillLevel
        {
            get;
            set;
        }
        public List<GuildMember> Members
        {
            get;
            set;
        }
        /// <summary>
        /// Keyed by GuildAuraCategory, so the guild holds at most one WGuildAura.ID per category,
        /// and setting a category again replaces its id.
        /// </summary>
        public Dictionary<GuildAuraCategory, WGuildAura.ID> AuraIds
        {
            get;
            set;
        }
        public Guild()
        {
            this.Members = new List<GuildMember>();
            this.AuraIds = new Dictionary<GuildAuraCategory, WGuildAura.ID>();
        }
    }
}
