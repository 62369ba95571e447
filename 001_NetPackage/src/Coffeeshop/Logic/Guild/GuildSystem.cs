/*
 * Keeps the client-side guild state: it loads static guild, authority, building, building-type,
 * aura and zhangu-level tables into collections, turns server response packets into cached Guild
 * objects and ID lists, and sends guild request packets. Initialize loads the tables first and
 * then registers one handler per response packet. Most handlers look up or create a cached Guild,
 * copy packet fields onto it, store it through PatchInfo and raise a GameEvent so listeners can
 * refresh. Readers use GetGuild, GetMyGuild and the index-based getters for the show, apply,
 * invite and search lists. The Send methods only build and dispatch a packet and leave local state
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.GameEvents;
namespace Cafe
{
    /// <summary>公会系统</summary>
    public class GuildSystem : GameSystem.Singleton<GuildSystem>
    {
        #region 方法重写
        /// <summary>
        /// Tables are loaded before any listener is registered. Handlers such as get_guild_info_rsp
        /// and promote_guild_building_lv_rsp resolve aura and building IDs against those tables,
        /// and would drop entries if the tables were still empty.
        /// </summary>
        public override void Initialize() 
        {
            base.Initialize();
            // 加载静态表
            LoadTable();
            // 监听网络底层协议
            Net.Listen(this, Cafe.NetPacket.ID.get_guild_list_rsp, this.get_guild_list_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.get_guild_info_rsp, this.get_guild_info_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.search_guild_rsp, this.search_guild_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.notify_guild_brief_rsp, this.notify_guild_brief_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.notify_guild_manifesto_rsp, this.notify_guild_manifesto_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.notify_transfer_guild_auth_rsp, this.notify_transfer_guild_auth_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.promote_guild_building_lv_rsp, this.promote_guild_building_lv_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.get_guild_building_rsp, this.get_guild_building_rsp);
            Net.Listen(this, Cafe.NetPacket.ID.S2C_GUILD_PROMOTE_ATTR, this.S2C_GUILD_PROMOTE_ATTR);
            Net.Listen(this, Cafe.NetPacket.ID.S2C_GUILD_ATTR_NTF, this.S2C_GUILD_ATTR_NTF);
            Net.Listen(this, Cafe.NetPacket.ID.S2C_GUILD_STONE_INFO_NTF, this.S2C_GUILD_STONE_INFO_NTF);
        }
        public override void Uninitialize() 
        { 
            // Drops every registration made under this owner before the base teardown, so no
            // response handler runs against a system that is being shut down.
            Net.Unlisten(this);
            base.Uninitialize(); 
        }
        /// <summary>
        /// Adds no per-frame work of its own; guild state changes only when a response handler runs
        /// or a public method is called.
        /// </summary>
        public override void Update(float delta) 
        {
            base.Update(delta);
        }
        #endregion
        #region 数据属性
        /// <summary>公会列表是否已到最后一页，非0为是</summary>
        public int IsLastGuildList { get; set; }
        #endregion

        #region 信息

        /// <summary>更新单个工会的消息</summary>
        /// <param name="info">特定的工会数据</param>
        public void PatchInfo(Cafe.Model.Guild info)
        {
            // A null guild is ignored. Otherwise the entry for that Id is replaced, so patching
            // the object already held for that Id simply keeps it, and a new object for the same
            // Id replaces the old one.
            if (info != null) _infos[info.Id] = info;
        }
        /// <summary>删除信息</summary>
        /// <param name="id">工会id</param>
        public void RemoveInfo(Guild.ID id)
        {
            _infos.Remove(id);
        }
        /// <summary>删除所有信息</summary>
        public void RemoveAllInfo()
        {
            _infos.Clear();
        }
        /// <summary>获取所有公会</summary>
        /// <returns>List</returns>
        public List<Cafe.Model.Guild> GetGuilds()
        {
            // Returns a new list built from the dictionary values, so adding to or removing from
            // it leaves the cache unchanged. The Guild objects themselves are shared, and the
            // order follows the dictionary, not guild rank.
            return _infos.Values.ToList();
        }
        /// <summary>通过名称查找工会</summary>
        /// <param name="name">工会名称</param>
        public Guild GetGuildByName(string name)
        {
            // List.Find returns null when no cached guild has that exact name (case-sensitive ==).
            // With duplicate names it returns whichever comes first in dictionary order.
            return GetGuilds().Find(guild => guild.Name == name);
        }



        #endregion
        #region 请求响应

        /// <summary>修改公会公告</summary>
        /// <param name="desc">公会公告</param>
        public void SendChangeGuildDesReq(string desc)
        { 
            // Sends the same announcement packet as SendGuildDescReq; neither updates the cached
            // Announce, which changes only when a later info or list response arrives.
            GameSystem.Singleton<NetSystem>.Current.Send(new mod_guild_announce_req(desc));
        }
        public void SendGuildKickMemberReq(uint id)
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new kick_guild_member_req(id));
        }
        public void SendGuildApplyReq(uint id, string name)
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new apply_guild_req(id, name));
        }
        public void SendGuildApplyAgreeReq(int isagree, uint memberid)
        {
            // The int is cast to byte in an unchecked context, so only its low 8 bits are sent;
            // for example, 256 becomes 0.
            GameSystem.Singleton<NetSystem>.Current.Send(new deal_apply_guild_req((byte)isagree, memberid));
        }
        public void SendGetGuildApplyListReq()
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new get_guild_apply_list_req());
        }
        /// <summary>
        /// Only the icon, name and description go into the packet; x and y are accepted but not
        /// passed on.
        /// </summary>
        public void DendCreateGuildReq(uint guildicon, string guildname, string guilddesc, int x, int y)
        {
			GameSystem.Singleton<NetSystem>.Current.Send(new create_guild_req(guildicon, guildname, guilddesc));
        }
        public void SendGuildDemoteReq(uint memberid, uint toauth)
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new demote_guild_auth_req(memberid,toauth));

        }
        public void SendGuildDescReq(string desc)
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new mod_guild_announce_req(desc));
        }
        public void SendGuildDisbandReq()
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new disband_guild_req());
        }
        public void SendGetGuildInfoReq()
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new get_guild_info_req());

        }
        public void SendGuildInviteReq(uint inviteid,string name)
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new invite_guild_member_req(inviteid,name));
        }
        public void SendGuildInviteAgreeReq(int agree, uint guildid)
        {
            // Like SendGuildApplyAgreeReq, the agree flag is truncated to a byte before sending.
            GameSystem.Singleton<NetSystem>.Current.Send(new deal_invite_guild_member_req((byte)agree, guildid));
        }
        public void SendGetGuildList(uint startrank)
        {
            // startrank selects the page. The replies arrive as get_guild_list_rsp, which appends
            // to the show list until is_last is non-zero.
            GameSystem.Singleton<NetSystem>.Current.Send(new get_guild_list_req(startrank));
        }
        public void SendGetGuildMemberListReq()
        {
            // The member list reply has no handler registered in Initialize, so this request alone
            // does not change the cached Members.
            GameSystem.Singleton<NetSystem>.Current.Send(new get_guild_member_list_req());
        }
        public void SendGuildPromoteReq( uint id,  uint auth)
        {
			GameSystem.Singleton<NetSystem>.Current.Send(new promote_guild_auth_req(id, auth));
        }
        public void SendGuildQuitReq()
        { 
			GameSystem.Singleton<NetSystem>.Current.Send(new quit_guild_req());
        }
        public void SendGuildTransferReq(uint memberid)
        {
			GameSystem.Singleton<NetSystem>.Current.Send(new transfer_guild_auth_req(memberid));
        }
        public void SendSearchGuildReq( uint guildid,  string guildname)
        {
			GameSystem.Singleton<NetSystem>.Current.Send(new search_guild_req(guildid, guildname));
        }
        #endregion
       
        #region 模型
        public Guild GetGuild(Guild.ID id)
        {
            // Returns null instead of throwing for unknown IDs; every response handler relies on
            // this with ?? new Guild() to create entries on first sight.
            return _infos.ContainsKey(id) ? _infos[id] : null;
        }
        public Guild GetMyGuild()
        {
            // GuildId of the local role is cast to Guild.ID. The result is null both when there is
            // no local role and when that guild has not been cached by an earlier response.
            var role = RoleSystem.Myself();
            return role != null ? GetGuild((Guild.ID)role.GuildId) : null;
        }
        /// <summary>获得我的权限</summary>
        public int GetMyGuildAuth()
        {
            var guild = GetMyGuild();
            // Looks the local role up in the cached member list of the local guild. The result is
            // 0 when the guild is not cached or the role is not among its members, so 0 also means
            // no authority.
            GuildMember me = guild != null ? guild.Members.Find(member => member.RoleId == RoleSystem.MyId) : null;
            return me != null ? (int)me.AuthId : 0;
        }
        public GuildPrototype GetGuildPrototype(uint level)
        {
            // Keyed by the table row id, which LoadTable stores as the prototype Level; an unknown
            // level gives null.
            return _prototypes.ContainsKey(level) ? _prototypes[level] : null;
        }
        public GuildApplyInfo GetApplyInfo(int index)
        {
            // Out-of-range indices, negative ones included, return null, so a view can loop to
            // GetApplyInfoCount without bounds checks.
            return index < 0 || index >= _applyInfos.Count ? null : _applyInfos[index];
        }
        public int GetApplyInfoCount()
        {
            return _applyInfos.Count;
        }
        public void PatchApplyInfo(GuildApplyInfo info)
        {
            // Deduplicates by RoleId: a second application from the same role is ignored, and the
            // first record is kept even if the new one carries different data.
            if (_applyInfos.Find(apply => apply.RoleId == info.RoleId) == null)
            {
                _applyInfos.Add(info);
            }
        }
        public void RemoveApplyInfo(RoleID roleId)
        {
            _applyInfos.RemoveAll(x => x.RoleId == roleId);
        }
        public void RemoveApplyInfos()
        {
            _applyInfos.Clear();
        }
        public GuildInviteInfo GetInviteInfo(int index)
        {
            return index < 0 || index >= _inviteInfos.Count ? null : _inviteInfos[index];
        }
        public int GetInviteInfoCount()
        {
            return _inviteInfos.Count;
        }
        public void PatchInviteInfo(GuildInviteInfo info)
        {
            // Appends without looking for an existing record for the same guild. RemoveInviteInfo
            // therefore uses RemoveAll, which clears every record for that guild at once.
            _inviteInfos.Add(info);
        }
        public void RemoveInviteInfo(Guild.ID guildId)
        {
            _inviteInfos.RemoveAll(x => x.GuildId == guildId);
        }
        public void RemoveInviteInfos()
        {
            _inviteInfos.Clear();
        }
        public void PatchShowlistId(Guild.ID id)
        {
            // Keeps the first position of each guild in the show list, so a guild seen on two
            // pages is listed once, at its earlier position.
            if (!_listIds.Contains(id)) _listIds.Add(id);
        }
        public Guild.ID GetShowlistId(int index)
        {
            // Out-of-range indices return the zero ID rather than throwing. get_guild_list_rsp
            // never stores guild_id 0, so callers can treat zero as no entry.
            return index < 0 || index >= _listIds.Count ? 0 : _listIds[index];
        }
        public void ChangeGuildMemberInfo(uint memberid,uint auth)
        {
           var guild = GetMyGuild();
           // Only members of the local guild are searched, and RoleId is compared as uint. If the
           // local guild is not cached or the member is not found, nothing changes.
           GuildMember  info= guild != null ? guild.Members.Find((member) => (uint)member.RoleId == memberid) : null;
            if (info != null)
            {
                info.AuthId = (GuildAuth.ID)auth;
            }
        }
        /// <summary>
        /// Removes the guild only from the show list (_listIds); records in _inviteInfos are left
        /// as they are.
        /// </summary>
        public void RemoveInviteGuild(uint id)
        {
            _listIds.Remove((Guild.ID)id);
        }
        public int GetShowlistIdCount()
        {
            return _listIds.Count;
        }
        public void ClearShowlistIds()
        {
            _listIds.Clear();
        }
        /// <summary>
        /// Resets only the apply, invite and show lists. Cached guilds, search results, building
        /// assignments and static tables stay as they are.
        /// </summary>
        public void Clear()
        {
            _applyInfos.Clear();
            _inviteInfos.Clear();
            _listIds.Clear();
        }

        public GuildAuthData GetGuildAuthInfo(int authid)
        {
            // The table id is widened to long before comparing with authid. Find returns null when
            // no authority row matches.
            return authList.Find(auth=>(long)auth.Id== authid);
        }
        public void PatchSearchInfo(Guild.ID guildId)
        {
            // Ignores IDs that are already present. search_guild_rsp clears the list first, so in
            // practice it holds one ID at most.
            if (!_searchInfos.Contains(guildId))
            {
                _searchInfos.Add(guildId);
            }
        }
        public void ClearSearchInfos()
        {
            _searchInfos.Clear();
        }
        public Guild.ID[] GetSearchInfos()
        {
            // Returns a copy as an array, so callers cannot change the stored search list through
            // it.
            return _searchInfos.ToArray();
        }
        #region 新 工会建筑
        public void SendGuildBuildupdateReq(uint buildtype)
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new promote_guild_building_lv_req(buildtype));
        }



        /// <summary>
        /// Looks up the static building definition by its table id; unknown ids give null.
        /// </summary>
        public WGuildBuilding GetBuilding(WGuildBuilding.ID id)
        {
            return _buildings.ContainsKey(id) ? _buildings[id] : null;
        }

        public WGuildBuilding GetBuilding(WGuildBuildingType.ID typeId, uint level)
        {
            // Linear scan over all building definitions for the first with that type and level. It
            // returns null when no row matches.
            return _buildings.Values.ToList().Find(x => x.Type == typeId && x.Level == level);
        }

        public WGuildBuilding[] GetBuildings()
        {
            return _buildings.Values.ToArray();
        }

        public WGuildBuildingType GetBuildingType(WGuildBuildingType.ID id)
        {
            return _buildingTypes.ContainsKey(id) ? _buildingTypes[id] : null;
        }

        public WGuildBuildingType[] GetBuildingTypes()
        {
            return _buildingTypes.Values.ToArray();
        }

        public WGuildAura GetGuildAura(WGuildAura.ID auraId)
        {
            return _auras.ContainsKey(auraId) ? _auras[auraId] : null;
        }

        /// <summary>
        /// Records which building definition is current for a type, overwriting any earlier one.
        /// The building response handlers write the same map directly.
        /// </summary>
        public void PatchBuildingInfo(WGuildBuildingType.ID typeId, WGuildBuilding.ID buildingId)
        {
            _buildingInfos[typeId] = buildingId;
        }

        public void ClearBuildingInfos()
        {
            _buildingInfos.Clear();
        }

        /// <summary>
        /// Two lookups: type to current building id, then id to definition. Null comes back if the
        /// type has no assignment yet or the assigned id is missing from the table.
        /// </summary>
        public WGuildBuilding GetBuildingInfo(WGuildBuildingType.ID id)
        {
                return _buildingInfos.ContainsKey(id)
                    ? _buildings.ContainsKey(_buildingInfos[id]) ? _buildings[_buildingInfos[id]] : null
                    : null;

        }

        public uint GetBuildingLevel(WGuildBuildingType.ID id)
        {
            // Returns 0 when no building is resolved, so 0 also stands for not built or not yet
            // received. GetBuildingInfo is evaluated twice.
            return (uint)(GetBuildingInfo(id) != null ? GetBuildingInfo(id).Level : 0);
        }

        public WGuildZhanguLevel GetGuildZhanguLevel(uint level)
        {
            // The level is cast straight to the table ID, so table rows are expected to be keyed
            // by level value; an unknown level gives null.
            return _zhanguLevels.ContainsKey((WGuildZhanguLevel.ID)level) ? _zhanguLevels[(WGuildZhanguLevel.ID)level] : null;
        }
        #endregion
        #endregion
        #region 数据加载
        /// <summary>
        /// 工会建筑类型
        /// </summary>
        public enum BuildingType
        {
            /// <summary>
            /// The members are named like the four slots (Stone, Buff, Guard, Skill) that
            /// get_guild_building_rsp fills in WGuildBuildingType.ID.
            /// </summary>
            Stone = 1,
            Buff = 2,
            Guard = 3,
            Skill = 4,
        }
        /// <summary>
        /// Each table is rebuilt from a full query. Except for the zhangu-level map, each
        /// collection is cleared first, so calling this again reloads rather than duplicates.
        /// Dictionary rows are stored with the indexer, so a repeated id keeps the last row.
        /// </summary>
        public void LoadTable()
        {
             // 加载阶段表
            _prototypes.Clear();
            foreach (var i in DB.QueryHelper<DB.w_guild>.QueryAll())
            {
                GuildPrototype proto = new GuildPrototype()
                {
                    Level = i.id,
                    MemberMax = i.member_max,
                    HonerMax = i.honer_max,
                    MoneyMax = i.money_max,
                    NeedHonor = i.need_honor,
                    NeedMoney = i.need_money,
                    StoneIcon = i.stone_icon,
                    StoneModel = i.stone_model,
                    StoneDuration = i.stone_duration,
                    DailyConsume = i.daily_consume
                };
                // The guild-level table uses its row id as the level key that GetGuildPrototype
                // looks up.
                _prototypes[proto.Level] = proto;
            }
            authList.Clear();
            foreach (var i in DB.QueryHelper<DB.w_guild_auth>.QueryAll())
            {
                GuildAuthData authData=new GuildAuthData();
                authData.Id = i.id;
                authData.Applylist = i.applylist;
                authData.Promote = i.promote;
                authData.Kick = i.kick;
                authData.Demote = i.demote;
                authData.Desc = i.desc;
                authData.Leave = i.leave;
                authData.Transfer = i.transfer;
                authData.Name = i.name;
                // Authorities sit in a list, not a dictionary, so a repeated id adds a second
                // entry and GetGuildAuthInfo returns the first one.
                authList.Add(authData);
            }
            _buildings.Clear();
            foreach (var i in DB.QueryHelper<DB.w_guild_building>.QueryAll())
            {
                WGuildBuilding building = new WGuildBuilding();
                building.Id = (WGuildBuilding.ID)i.id;
                building.Name = i.name;
                building.Desc = i.desc;
                building.Type = (WGuildBuildingType.ID)i.type;
                building.Level = i.level;
                building.UpNeedGuildLevel = i.up_need_guild_level;
                building.UpNeedHoner = i.up_need_honer;
                building.UpNeedMoney = i.up_need_money;
                _buildings[building.Id] = building;
            }
            _buildingTypes.Clear();
            foreach (var i in DB.QueryHelper<DB.w_guild_building_type>.QueryAll())
            {
                WGuildBuildingType type = new WGuildBuildingType();
                type.Id = (WGuildBuildingType.ID)i.id;
                type.Keyname = i.keyname;
                type.Name = i.name;
                type.Desc = i.desc;
                type.Icon = i.icon;
                _buildingTypes[type.Id] = type;
            }
            _auras.Clear();
            foreach (var i in Cafe.DB.QueryHelper<Cafe.DB.w_guild_aura>.QueryAll())
            {
                WGuildAura aura = new WGuildAura();
                aura.Id = (WGuildAura.ID)i.id;
                aura.Level = i.level;
                aura.AttrType = i.attr_type;
                aura.AttrValue = i.attr_value;
                aura.NeedBuildingLevel = i.need_building_level;
                aura.NeedShengwang = i.need_shengwang;
                aura.NeedMoney = i.need_money;
                // The table column index becomes the aura category. Guild.AuraIds is keyed by this
                // category, so a guild holds at most one aura per category.
                aura.Category = (GuildAuraCategory)i.index;
                _auras[aura.Id] = aura;
            }
            // Each row builds a fresh MaxLevels map with one cap per aura category, so the four
            // Add calls cannot collide within a row. A repeated row id replaces the earlier object
            // through the indexer.
            foreach (var i in Cafe.DB.QueryHelper<Cafe.DB.w_guild_zhangu_level>.QueryAll())
            {
                WGuildZhanguLevel zgAdd = new WGuildZhanguLevel();
                zgAdd.Id = (WGuildZhanguLevel.ID)i.id;
                zgAdd.MaxLevels.Add(GuildAuraCategory.Ren, (uint)i.lv_max_1);
                zgAdd.MaxLevels.Add(GuildAuraCategory.Du, (uint)i.lv_max_2);
                zgAdd.MaxLevels.Add(GuildAuraCategory.Chong, (uint)i.lv_max_3);
                zgAdd.MaxLevels.Add(GuildAuraCategory.Dai, (uint)i.lv_max_4);
                _zhanguLevels[zgAdd.Id] = zgAdd;
            }

        }
        #endregion
        #region 网络处理
        void get_guild_list_rsp(GameEvent e)
        {
            // The as-cast makes the handler ignore any event that is not this packet type; every
            // handler below does the same.
            var rsp = e as get_guild_list_rsp;
            if (rsp != null)
            {
                // A non-zero flag left over from the previous page means that listing had
                // finished, so this page starts a new one and the show list is emptied first.
                if (IsLastGuildList != 0)
                {
                    GameSystem.Singleton<GuildSystem>.Current.ClearShowlistIds();
                }
                foreach (var info in rsp.infos)
                {
                    // Entries with guild_id 0 are skipped, so neither the cache nor the show list
                    // ever holds the zero ID.
                    if (info.guild_id != 0)
                    {
                        // An existing cached guild is updated in place, so fields this packet does
                        // not carry, such as Manifesto or StoneX, keep their earlier values.
                        Guild data = GameSystem.Singleton<GuildSystem>.Current.GetGuild((Guild.ID)info.guild_id) ??
                                     new Guild();
                        data.Id = (Guild.ID)info.guild_id;
                        data.Icon = info.icon_id;
                        data.LeaderId = (RoleID)info.chief_id;
                        data.Level = info.stone_max_level;
                        data.CurLevel = info.stone_cur_level;
                        data.MemberCount = info.cur_member_cnt;
                        data.Honer = info.cur_shengwang;
                        data.Money = info.cur_money;
                        data.StoneId = info.stone_id;
                        data.Name = info.guild_name;
                        data.LeaderName = info.chief_name;
                        data.Announce = info.guild_announce;
                        GameSystem.Singleton<GuildSystem>.Current.PatchInfo(data);
						GameSystem.Singleton<GuildSystem>.Current.PatchShowlistId (data.Id);
                    }
                }
                // The GuildList event fires only after the final page. A listing split over three
                // pages raises one notification, when the third page has is_last non-zero.
                IsLastGuildList = rsp.is_last;
                if (IsLastGuildList != 0)
                {
                    GameEvent.Notify(EventID.GuildList);
                }
            }
        }

        void get_guild_info_rsp(GameEvent e)
        {
            var rsp = e as get_guild_info_rsp;
            if (rsp != null)
            {
                // A zero guild_id changes nothing and raises no GuildInfo event.
                if(rsp.guild_id!=0) {
                    Guild data = GameSystem.Singleton<GuildSystem>.Current.GetGuild((Guild.ID)rsp.guild_id) ?? new Guild();
                data.Id = (Guild.ID) rsp.guild_id;
                data.Icon = rsp.icon_id;
                data.LeaderId = (RoleID)rsp.chief_id;
                data.StoneId = rsp.stone_id;
                data.Level = rsp.stone_max_level;
                data.CurLevel = rsp.stone_cur_level;
                data.StoneX = rsp.pos_x;
                data.StoneY = rsp.pos_y;
                data.CurHp = rsp.cur_hp;
                data.MemberCount = rsp.cur_member_cnt;
                data.Honer = rsp.cur_shengwang;
                data.Money = rsp.cur_money;
                data.Name = rsp.guild_name;
                data.LeaderName = rsp.chief_name;
                data.Announce = rsp.guild_announce;
                data.Manifesto = rsp.guild_manifesto;
                data.StoneLevelId = rsp.stone_in_level;
                // Auras are rebuilt from scratch. An aura not listed in this response disappears
                // from the cached guild instead of lingering.
                data.AuraIds.Clear();
                // Zero ids and ids missing from the aura table are skipped. When two listed auras
                // share a category, the later one wins, because AuraIds holds one id per category.
                foreach (var a in rsp.attr_id)
                {
                    if (a != 0)
                    {
                        var aura = GameSystem.Singleton<GuildSystem>.Current.GetGuildAura((WGuildAura.ID)a);
                        if (aura != null)
                        {
                            data.AuraIds[aura.Category] = (WGuildAura.ID)a;
                        }
                    }
                }
                GameSystem.Singleton<GuildSystem>.Current.PatchInfo(data);
                GameEvent.Notify(EventID.GuildInfo);
            }
            }
            
        }

        void search_guild_rsp(GameEvent e)
        {
            var rsp = e as search_guild_rsp;
            if (rsp != null)
            {
                // A zero guild_id, presumably no match, keeps the previous search results and
                // raises no event.
                if (rsp.guild_id != 0)
                {
                    Guild data = GameSystem.Singleton<GuildSystem>.Current.GetGuild((Guild.ID)rsp.guild_id) ??
                                 new Guild();
                    data.Id = (Guild.ID)rsp.guild_id;
                    data.Name = rsp.guild_name;
                    data.Icon = rsp.icon_id;
                    data.LeaderId = (RoleID)rsp.chief_id;
                    data.LeaderName = rsp.chief_name;
                    data.Level = rsp.stone_max_level;
                    data.CurLevel = rsp.stone_cur_level;
                    data.MemberCount = rsp.cur_member_cnt;
                    GameSystem.Singleton<GuildSystem>.Current.PatchInfo(data);
                    // Clearing before patching leaves exactly this guild in the search list,
                    // replacing any earlier result.
                    GameSystem.Singleton<GuildSystem>.Current.ClearSearchInfos();
                    GameSystem.Singleton<GuildSystem>.Current.PatchSearchInfo(data.Id);
                    GameEvent.Notify(new EventSearchGuild((int)rsp.guild_id));
                }
            }
        }

        void notify_guild_brief_rsp(GameEvent e)
        {
            var rsp = e as notify_guild_brief_rsp;
            if (rsp != null)
            {
                // Brief updates apply only to the local guild. If it has not been cached yet, the
                // packet is dropped, since there is no object to patch.
                Guild guild = GameSystem.Singleton<GuildSystem>.Current.GetMyGuild();
                if (guild != null)
                {
                    guild.Name = rsp.guild_name;
                    guild.Icon = rsp.icon_id;
                    guild.LeaderId = (RoleID)rsp.chief_id;
                    guild.StoneInstanceId = rsp.stone_ins_id;
                    guild.StoneX = rsp.pos_x;
                    guild.StoneY = rsp.pos_y;
                    guild.Level = rsp.stone_max_level;
                    guild.CurLevel = rsp.stone_cur_level;
                    guild.Honer = rsp.cur_shengwang;
                    guild.Money = rsp.cur_money;
                    guild.BuffLevel = rsp.buff_level;
                    guild.GuardLevel = rsp.guard_level;
                    guild.SkillLevel = rsp.magic_level;
                    guild.StoneLevelId = rsp.stone_in_level;
                    GameSystem.Singleton<GuildSystem>.Current.PatchInfo(guild);
                }
            }
        }

        void notify_guild_manifesto_rsp(GameEvent e)
        {
            var rsp = e as notify_guild_manifesto_rsp;
            if (rsp != null)
            {
                // As with the brief notice, the manifesto is kept only if the local guild is
                // already cached.
                Guild guild = GameSystem.Singleton<GuildSystem>.Current.GetMyGuild();
                if (guild != null)
                {
                    guild.Manifesto = rsp.guild_manifesto;
                    GameSystem.Singleton<GuildSystem>.Current.PatchInfo(guild);
                }
            }
        }

        void notify_transfer_guild_auth_rsp(GameEvent e)
        {
            var rsp = e as notify_transfer_guild_auth_rsp;
            if (rsp != null)
            {
                Guild guild = GameSystem.Singleton<GuildSystem>.Current.GetMyGuild();
              

                if (guild != null)
                {
                    // The leader ID and name change only if the new leader's role is known
                    // locally, because the name is taken from that Role.
                    Role role = RoleSystem.GetRole((RoleID)rsp.member_to);
                    if (role != null)
                    {
                        guild.LeaderId = (RoleID)rsp.member_to;
                        guild.LeaderName = role.Name;
                    }
                    // The member list is requested again, whether or not the leader role was
                    // found, so authority changes from the transfer can reach the client.
                    GameSystem.Singleton<NetSystem>.Current.Send(new get_guild_member_list_req());
                    GameSystem.Singleton<GuildSystem>.Current.PatchInfo(guild);
                }
            }
        }
        void promote_guild_building_lv_rsp(GameEvent e)
        {
            var rsp = e as promote_guild_building_lv_rsp;
            if (rsp != null)
            {
                // The reply carries only the new building definition id. Its type, read from the
                // static table, decides which slot in _buildingInfos it replaces. An id missing
                // from the table changes nothing and raises no event.
                var building = GameSystem.Singleton<GuildSystem>.Current.GetBuilding((WGuildBuilding. ID)rsp.conf_id);
                if (building != null)
                {
                    _buildingInfos[building.Type] = building.Id;
                    GameEvent.Notify(EventID.GUildBuildUpdate);
                }
            }
        }

        void get_guild_building_rsp(GameEvent e)
        {
            var rsp = e as get_guild_building_rsp;
            if (rsp != null)
            {
                // All four slots are overwritten on each response. An id with no row in the
                // building table still gets stored, but GetBuildingInfo then resolves it to null
                // and GetBuildingLevel to 0.
                _buildingInfos[WGuildBuildingType.ID.Stone] = (WGuildBuilding.ID)rsp.stone_cur_id;
                _buildingInfos[WGuildBuildingType.ID.Buff] = (WGuildBuilding.ID)rsp.buff_cur_id;
                _buildingInfos[WGuildBuildingType.ID.Guard] = (WGuildBuilding.ID)rsp.guard_cur_id;
                _buildingInfos[WGuildBuildingType.ID.Skill] = (WGuildBuilding.ID)rsp.magic_cur_id;
                GameEvent.Notify(EventID.GuildBuild);
            }
        }

        void S2C_GUILD_PROMOTE_ATTR(GameEvent e)
        {
            var rsp = e as S2C_GUILD_PROMOTE_ATTR;
            if (rsp != null)
            {
                var guild = GetMyGuild();
                if (guild != null)
                {
                    var id = rsp.attr_id;
                    // A zero id or an id missing from the aura table leaves the guild unchanged,
                    // and GuildPromote is not raised.
                    if (id !=0)
                    { 
                        var aura = GameSystem.Singleton<GuildSystem>.Current.GetGuildAura((WGuildAura.ID)id);
                        if (aura != null)
                        {
                            guild.AuraIds[aura.Category] = (WGuildAura.ID)id;
                            GameEvent.Notify(EventID.GuildPromote);
                        }
                    }
                }
            }
        }
        void S2C_GUILD_ATTR_NTF(GameEvent e)
        {
            var rsp = e as S2C_GUILD_ATTR_NTF;
            if (rsp != null)
            {
                var guild = GetMyGuild();
                if (guild != null)
                {
                    // Unlike get_guild_info_rsp, AuraIds is not cleared first: listed auras
                    // overwrite their categories, and categories absent from this notice keep
                    // their previous aura.
                    foreach (var id in rsp.attr_id)
                    {
                        if (id != 0)
                        {
                            var aura = GameSystem.Singleton<GuildSystem>.Current.GetGuildAura((WGuildAura.ID) id);
                            if (aura != null)
                            {
                                guild.AuraIds[aura.Category] = (WGuildAura.ID) id;
                            }
                        }
                    }
                    // GuildAttr is raised whenever the local guild is cached, even if every id in
                    // the notice was zero or unknown.
                    GameEvent.Notify(EventID.GuildAttr);
                }
            }
        }

        void S2C_GUILD_STONE_INFO_NTF(GameEvent e)
        {
            var rsp = e as S2C_GUILD_STONE_INFO_NTF;
        }
        #endregion
        /// <summary>
        /// Cache of every guild seen in any response, keyed by guild id. Lists and search results
        /// hold only ids that point into it.
        /// </summary>
        private readonly Dictionary<Guild.ID, Guild> _infos = new Dictionary<Guild.ID, Guild>();
        /// <summary>
        /// Ordered guild ids for the paged guild list view, without duplicates, built by
        /// get_guild_list_rsp.
        /// </summary>
        private readonly List<Guild.ID> _listIds = new List<Guild.ID>();
        private readonly List<GuildApplyInfo> _applyInfos = new List<GuildApplyInfo>();
        private readonly List<GuildInviteInfo> _inviteInfos = new List<GuildInviteInfo>();

        /// <summary>
        /// Static guild-level rows keyed by level (the table id), filled by LoadTable.
        /// </summary>
        private readonly Dictionary<uint, GuildPrototype> _prototypes = new Dictionary<uint, GuildPrototype>();
        private readonly List<GuildAuthData> authList = new List<GuildAuthData>();
        private readonly List<Guild.ID> _searchInfos = new List<Guild.ID>();
        private Dictionary<WGuildBuilding.ID, WGuildBuilding> _buildings = new Dictionary<WGuildBuilding.ID, WGuildBuilding>();
        private Dictionary<WGuildBuildingType.ID, WGuildBuildingType> _buildingTypes = new Dictionary<WGuildBuildingType.ID, WGuildBuildingType>();
        /// <summary>
        /// Current building definition id per building type for the local guild. It is filled by
        /// the building responses and PatchBuildingInfo, and read through GetBuildingInfo.
        /// </summary>
        private Dictionary<WGuildBuildingType.ID, WGuildBuilding.ID> _buildingInfos = new Dictionary<WGuildBuildingType.ID, WGuildBuilding.ID>();
        private Dictionary<WGuildAura.ID, WGuildAura> _auras = new Dictionary<WGuildAura.ID, WGuildAura>();
        /// <summary>
        /// Per-level caps for each aura category, keyed by level cast to the table ID.
        /// </summary>
        private Dictionary<WGuildZhanguLevel.ID, WGuildZhanguLevel> _zhanguLevels = new Dictionary<WGuildZhanguLevel.ID, WGuildZhanguLevel>();
        
    }
}
