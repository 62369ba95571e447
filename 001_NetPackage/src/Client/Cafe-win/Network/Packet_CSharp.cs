/*
 * Defines the client's message types, each a class whose constructor does all the work. Request
 * classes derive from RequestStream: they pass their message ID to the base and then Write their
 * fields in wire order. Response and notify classes derive from Packet and decode the incoming
 * byte array in one of three ways: sequential NetStream reads, Packet's static readers that
 * advance a shared ref index, or BitConverter reads at manually advanced offsets. Most decoders
 * only fill public fields for callers. Others also update shared systems (roles, guilds, shops,
 * mail, chat) and raise GameEvent notifications, so building one has side effects. In every
 * decoder, the order of the read calls is the wire layout.
 */
using System;
using System.Collections.Generic;

namespace Cafe.NetPacket
{
  /// <summary>
  /// The payload is exactly one unit id. It is written in the constructor body, after the base
  /// constructor has taken the message ID, so anything written here follows that ID.
  /// </summary>
  public class C2S_ROLE_AVATAR_EX_FET : RequestStream
  {
    public C2S_ROLE_AVATAR_EX_FET(uint unit_id)
      : base(ID.C2S_ROLE_AVATAR_EX_FET)
    {
      Write(unit_id);
    }
  }

  public class S2C_ROLE_AVATAR_EX_NTF : Packet
  {
    /// <summary>
    /// The array length fixes how many avatar records the constructor decodes. Here it is one
    /// record, which the loop overwrites.
    /// </summary>
    public avatar[] avatars = new avatar[1];

    public S2C_ROLE_AVATAR_EX_NTF(byte[] data)
      : base(ID.S2C_ROLE_AVATAR_EX_NTF, data)
    {
      // NetStream reads sequentially, so each read below consumes the bytes right after the
      // previous one. Swapping two read calls changes which bytes land in which field.
      NetStream ns = new NetStream(data);
      for (int i = 0; i < avatars.Length; i++)
      {
        avatars[i] = new avatar();
        avatars[i].unit_id = ns.ReadUInt32();
        avatars[i].lv = ns.ReadByte();
        avatars[i].guild_auth = ns.ReadByte();
        avatars[i].role_name = ns.ReadUTF8(32);
        avatars[i].guild_name = ns.ReadUTF8(32);
        avatars[i].title = ns.ReadUTF8(32);
        // On the wire the 16 effect bytes come before color_id, even though the avatar class
        // declares color_id first. The read order, not the declaration order, defines the layout.
        avatars[i].effect = ns.ReadByteArray(16);
        avatars[i].color_id = ns.ReadByte();
      }
    }

    public class avatar
    {
      public uint unit_id;
      public byte lv;
      public byte guild_auth;
      public string role_name;
      public string guild_name;
      public string title;
      public byte color_id;
      /// <summary>
      /// The initializer is replaced by the array returned from ReadByteArray in the decoding loop,
      /// so it only matters for avatars built elsewhere.
      /// </summary>
      public byte[] effect = new byte[16];
    }
  }

  public class C2S_ROLE_AVATAR_EX_FET4 : RequestStream
  {
    /// <summary>
    /// The request always carries exactly this many id slots, whatever the caller's array length.
    /// </summary>
    public static readonly int BufSize = 4;

    public C2S_ROLE_AVATAR_EX_FET4(uint[] unit_id)
      : base(ID.C2S_ROLE_AVATAR_EX_FET4)
    {
      // The array is truncated or zero-padded to BufSize. Passing {7, 9} writes 7, 9, 0, 0;
      // passing six ids writes only the first four. A null array throws here before anything is
      // written.
      int length = Math.Min(unit_id.Length, BufSize);
      for (int i = 0; i < length; i++)
        Write(unit_id[i]);
      for (int i = length; i < BufSize; i++)
        Write(0u);
    }
  }

  public class S2C_ROLE_AVATAR_EX_NTF4 : Packet
  {
    /// <summary>
    /// Four records are decoded back to back, each with the same layout as the single-avatar
    /// notify, so the payload must hold four full records.
    /// </summary>
    public avatar[] avatars = new avatar[4];

    public S2C_ROLE_AVATAR_EX_NTF4(byte[] data)
      : base(ID.S2C_ROLE_AVATAR_EX_NTF4, data)
    {
      NetStream ns = new NetStream(data);
      for (int i = 0; i < avatars.Length; i++)
      {
        avatars[i] = new avatar();
        avatars[i].unit_id = ns.ReadUInt32();
        avatars[i].lv = ns.ReadByte();
        avatars[i].guild_auth = ns.ReadByte();
        avatars[i].role_name = ns.ReadUTF8(32);
        avatars[i].guild_name = ns.ReadUTF8(32);
        avatars[i].title = ns.ReadUTF8(32);
        avatars[i].effect = ns.ReadByteArray(16);
        avatars[i].color_id = ns.ReadByte();
      }
    }

    public class avatar
    {
      public uint unit_id;
      public byte lv;
      public byte guild_auth;
      public string role_name;
      public string guild_name;
      public string title;
      public byte color_id;
      public byte[] effect = new byte[16];
    }
  }

  public class C2S_ROLE_ATTR_FET : RequestStream
  {
    /// <summary>
    /// Only one attribute id slot follows the role id, so extra ids in the caller's array are
    /// dropped.
    /// </summary>
    public static readonly int BufSize = 1;

    public C2S_ROLE_ATTR_FET(uint role_id, uint[] attr_id)
      : base(ID.C2S_ROLE_ATTR_FET)
    {
      Write(role_id);

      // Same truncate-or-pad rule as the other fixed-slot requests. An empty array still writes
      // one zero slot, so the payload is always role id plus one uint.
      int length = Math.Min(attr_id.Length, BufSize);
      for (int i = 0; i < length; i++)
        Write(attr_id[i]);
      for (int i = length; i < BufSize; i++)
        Write(0u);
    }
  }

  public class S2C_ROLE_ATTR_NTF : Packet
  {
    public uint role_id { get; set; }
    public Info attr { get; set; }

    public S2C_ROLE_ATTR_NTF(byte[] data)
      : base(ID.S2C_ROLE_ATTR_NTF, data)
    {
      NetStream ns = new NetStream(data);
      this.role_id = ns.ReadUInt32();
      // Object initializer assignments run in textual order, so id is read before value;
      // reordering them would swap the two fields.
      this.attr = new Info
      {
        id = ns.ReadUInt32(),
        value = ns.ReadUInt32(),
      };
    }

    public struct Info
    {
      public uint id;
      public uint value;
    }
  }

  public class C2S_ROLE_ATTR_FET8 : RequestStream
  {
    /// <summary>
    /// Eight attribute id slots follow the role id, padded with zeros when fewer ids are given.
    /// </summary>
    public static readonly int BufSize = 8;

    public C2S_ROLE_ATTR_FET8(uint role_id, uint[] attr_id)
      : base(ID.C2S_ROLE_ATTR_FET8)
    {
      Write(role_id);

      int length = Math.Min(attr_id.Length, BufSize);
      for (int i = 0; i < length; i++)
        Write(attr_id[i]);
      for (int i = length; i < BufSize; i++)
        Write(0u);
    }
  }

  public class S2C_ROLE_ATTR_NTF8 : Packet
  {
    public uint role_id { get; set; }
    public Info[] attrs { get; set; }

    public S2C_ROLE_ATTR_NTF8(byte[] data)
      : base(ID.S2C_ROLE_ATTR_NTF8, data)
    {
      NetStream ns = new NetStream(data);
      this.role_id = ns.ReadUInt32();
      // Eight id/value pairs always follow the role id, matching the eight slots of the FET8
      // request. Each pair is read id first.
      this.attrs = new Info[8];
      for (int i = 0; i < this.attrs.Length; i++)
      {
        Info info = new Info
        {
          id = ns.ReadUInt32(),
          value = ns.ReadUInt32(),
        };
        this.attrs[i] = info;
      }
    }

    public struct Info
    {
      public uint id;
      public uint value;
    }
  }

  public class C2S_ROLE_ATTR_GROUP_FET : RequestStream
  {
    public C2S_ROLE_ATTR_GROUP_FET(uint role_id, uint attr_group_id)
      : base(ID.C2S_ROLE_ATTR_GROUP_FET)
    {
      Write(role_id);
      Write(attr_group_id);
    }
  }

  public class S2C_ROLE_ATTR_GROUP_NTF : Packet
  {
    public uint role_id
    {
      get;
      set;
    }

    public uint attr_group_id
    {
      get;
      set;
    }

    public uint[] attr_value
    {
      get;
      set;
    }

    public S2C_ROLE_ATTR_GROUP_NTF(byte[] data)
      : base(ID.S2C_ROLE_ATTR_GROUP_NTF, data)
    {
      NetStream ns = new NetStream(data);
      this.role_id = ns.ReadUInt32();
      this.attr_group_id = ns.ReadUInt32();
      // After the role id and group id, exactly eight uint values are read, regardless of how many
      // the group really has.
      this.attr_value = new uint[8];
      for (int i = 0; i < this.attr_value.Length; i++)
      {
        this.attr_value[i] = ns.ReadUInt32();
      }
    }
  }

  public class C2S_ROLE_ATTR_CHUNK_FET : RequestStream
  {
    public C2S_ROLE_ATTR_CHUNK_FET(uint role_id, uint attr_chunk_start_id)
      : base(ID.C2S_ROLE_ATTR_CHUNK_FET)
    {
      Write(role_id);
      Write(attr_chunk_start_id);
    }
  }

  public class S2C_ROLE_ATTR_CHUNK_NTF : Packet
  {
    public uint role_id
    {
      get;
      set;
    }

    public uint attr_chunk_start_id
    {
      get;
      set;
    }

    public uint[] attr_value
    {
      get;
      set;
    }

    public S2C_ROLE_ATTR_CHUNK_NTF(byte[] data)
      : base(ID.S2C_ROLE_ATTR_CHUNK_NTF, data)
    {
      NetStream ns = new NetStream(data);
      this.role_id = ns.ReadUInt32();
      this.attr_chunk_start_id = ns.ReadUInt32();
      // Same layout as the group notify: role id, start id, then eight values read in sequence.
      this.attr_value = new uint[8];
      for (int i = 0; i < this.attr_value.Length; i++)
        this.attr_value[i] = ns.ReadUInt32();
    }
  }

  public class C2S_ROLE_ATTR_ALL_FET : RequestStream
  {
    public C2S_ROLE_ATTR_ALL_FET(uint role_id)
      : base(ID.C2S_ROLE_ATTR_ALL_FET)
    {
      Write(role_id);
    }
  }

  public class S2C_ROLE_ATTR_ALL_NTF : Packet
  {
    public uint role_id
    {
      get;
      set;
    }

    public uint[] attr_value
    {
      get;
      set;
    }

    public S2C_ROLE_ATTR_ALL_NTF(byte[] data)
      : base(ID.S2C_ROLE_ATTR_ALL_NTF, data)
    {
      NetStream ns = new NetStream(data);
      this.role_id = ns.ReadUInt32();

      // The whole-set response carries a fixed 32 values after the role id.
      this.attr_value = new uint[32];
      for (int i = 0; i < this.attr_value.Length; i++)
        this.attr_value[i] = ns.ReadUInt32();
    }
  }

  public class reward_info_ntf : Packet
  {
    public byte is_last;
    /// <summary>
    /// These initial arrays only supply the element counts for the reads; the constructor replaces
    /// them. All four ids come before all four counts on the wire, so id[i] pairs with cnt[i] by
    /// position.
    /// </summary>
    public uint[] id = new uint[4];
    public uint[] cnt = new uint[4];
    public reward_info_ntf(byte[] data)
      : base(ID.reward_info_ntf, data)
    {
      NetStream ns = new NetStream(data);
      is_last = ns.ReadByte();
      id = ns.ReadUInt32Array(id.Length);
      cnt = ns.ReadUInt32Array(cnt.Length);
    }
  }

  public class role_level_up_ntf : Packet
  {
    public uint unit_id;
    public uint level;
    public role_level_up_ntf(byte[] data)
      : base(ID.role_level_up_ntf, data)
    {
      NetStream ns = new NetStream(data);
      unit_id = ns.ReadUInt32();
      level = ns.ReadUInt32();
    }
  }

  public class role_revive_list_fet_rsp : Packet
  {
    public byte[] revive_type = new byte[4];
    public uint[] revive_need_time = new uint[4];
    public role_revive_list_fet_rsp(byte[] data)
      : base(ID.role_revive_list_fet_rsp, data)
    {
      NetStream ns = new NetStream(data);
      // All four type bytes are read before the four uint times, so revive_type[i] pairs with
      // revive_need_time[i] by index.
      revive_type = ns.ReadByteArray(revive_type.Length);
      revive_need_time = ns.ReadUInt32Array(revive_need_time.Length);
    }
  }

  public class role_revive_ntf : Packet
  {
    public byte[] revive_type = new byte[4];
    public uint[] revive_need_time = new uint[4];
    public role_revive_ntf(byte[] data)
      : base(ID.role_revive_ntf, data)
    {
      NetStream ns = new NetStream(data);
      revive_type = ns.ReadByteArray(revive_type.Length);
      revive_need_time = ns.ReadUInt32Array(revive_need_time.Length);
    }
  }

  public class notify_sight_id_list_out_rsp : Packet
  {
    public uint[] units;

    public notify_sight_id_list_out_rsp(byte[] data) : base(ID.notify_sight_id_list_out_rsp, data)
    {
      int index = 0;

      // The leading byte is read to move index past it. The loop below still always reads four
      // slots, whatever its value.
      byte cnt = ReadByte(data, ref index);

      int size = 4;
      units = new uint[size];
      uint[] dst = units;

      for (int i = 0; i < size; ++ i)
      {
        // All four ids are read before any is acted on, so the second loop works from a fully
        // filled array.
        dst[i] = ReadUInt32(data, ref index);
      }

      for (int i = 0; i < size; ++i)
      {
        uint sightid = dst[i];
        // A zero id marks an empty slot and is skipped.
        if (0 != sightid)
        {
          Log.Debug("notify_sight_id_list_out_rsp : {0}", sightid);

          // One is added to the unit type, giving 1 for roles and 2 for NPCs in the branches
          // below. Any other category is ignored.
          uint cate = GameSystem.Singleton<NetSystem>.Current.GetUnitType(sightid) + 1u;
          uint id = GameSystem.Singleton<NetSystem>.Current.GetInstanceId(sightid);

          if (cate == 1u)
          {
            // The leave event fires only when the local model already holds this role or NPC.
            // Unknown units produce no event.
            Cafe.Model.Role Player = RoleSystem.GetRole((Cafe.Model.RoleID)(int)id);
            if (null != Player)
              GameEvent.Notify(new Cafe.GameEvents.EventSightPlayerLeave((int)Player.Id));
          }
          else if (cate == 2u)
          {
            Cafe.Model.Npc Npc = GameSystem.Singleton<NpcSystem>.Current.GetNpcInfo((Cafe.UnitID)(int)id);
            if (null != Npc)
              GameEvent.Notify(new Cafe.GameEvents.EventSightNpcLeave((int)Npc.Id));
          }
        }
      }
    }
  }

  public class notify_sight_id_list_in_rsp : Packet
  {
    /// <summary>
    /// Only non-empty slots are added, so this list can hold anywhere from zero to four entries.
    /// </summary>
    public List<Info> units = new List<Info>();

    public notify_sight_id_list_in_rsp(byte[] data) : base(ID.notify_sight_id_list_in_rsp, data)
    {
      int index = 0;
      byte cnt = ReadByte(data, ref index);

      int size = 4;
      var dst = units;

      for (int i = 0; i < size; ++i)
      {
        // Initializer order is the read order: id, x, y, then a single yaw byte. Each read
        // advances index.
        var Notifyinfo = new Info
        {
          sight_id = ReadUInt32(data, ref index),
          x = ReadInt32(data, ref index) / 100f,
          y = ReadInt32(data, ref index) / 100f,
          yaw = Utility.byte2yaw(ReadByte(data, ref index)),
        };

        if (0 != Notifyinfo.sight_id)
        {
          Log.Debug("notify_sight_id_list_in_rsp : {0}", Notifyinfo.sight_id);
          dst.Add(Notifyinfo);
        }
      }
    }

    public class Info
    {
      public uint sight_id;
      public float x, y;
      public uint yaw;
    }
  }


  public class notify_transfer_guild_auth_rsp : Packet
  {
    public uint member_form;
    public uint member_to;

    public notify_transfer_guild_auth_rsp(byte[] data)
      : base(ID.notify_transfer_guild_auth_rsp, data)
    {
      NetStream ns = new NetStream(data);
      // member_form is read before member_to; both are plain uints.
      member_form = ns.ReadUInt32(); member_to = ns.ReadUInt32();
    }
  }

  public class notify_unit_mod_magic_rsp : Packet
  {
    public uint unit_id { get; set; }
    public uint magic_id { get; set; }

    public notify_unit_mod_magic_rsp(byte[] data)
      : base(ID.notify_unit_mod_magic_rsp, data)
    {
      NetStream ns = new NetStream(data);
      unit_id = ns.ReadUInt32();
      magic_id = ns.ReadUInt32();
    }
  }

  public class notify_unit_n_target_rsp : Packet
  {
    public uint unit_id
    {
      get;
      set;
    }

    public uint target_id
    {
      get;
      set;
    }

    public notify_unit_n_target_rsp(byte[] data)
      : base(ID.notify_unit_n_target_rsp, data)
    {
      NetStream ns = new NetStream(data);
      this.unit_id = ns.ReadUInt32();
      this.target_id = ns.ReadUInt32();
    }
  }

  public class notify_wl_equip_list_rsp : Packet
  {
    public Info[] equip_arr = new Info[4];

    public notify_wl_equip_list_rsp(byte[] data)
      : base(ID.notify_wl_equip_list_rsp, data)
    {
      NetStream ns = new NetStream(data);
      for (int i = 0; i < equip_arr.Length; i++)
      {
        // On the wire the 8-byte instance_id comes before equip_id, the reverse of the struct's
        // declaration order.
        equip_arr[i] = new Info { instance_id = ns.ReadUInt64(), equip_id = ns.ReadUInt32() };
      }
    }

    public struct Info
    {
      public uint equip_id;
      public ulong instance_id;
    }
  }

  public class pickup_loot_rsp : Packet
  {
    public uint unit_id;
    public uint id;
    public uint cnt;

    public pickup_loot_rsp(byte[] data)
      : base(ID.pickup_loot_rsp, data)
    {
      NetStream ns = new NetStream(data);
      unit_id = ns.ReadUInt32();
      id = ns.ReadUInt32();
      cnt = ns.ReadUInt32();
    }
  }

  public class place_guild_stone_rsp : Packet
  {
    public place_guild_stone_rsp(byte[] data) : base(ID.place_guild_stone_rsp, data)
    {
      // The payload is ignored; receiving this message only raises the stone-created event.
      GameEvent.Notify(EventID.CreateStone);
    }
  }

  public class plot_play_ntf : Packet
  {
    public uint plot_id;

    public plot_play_ntf(byte[] data)
      : base(ID.plot_play_ntf, data)
    {
      NetStream ns = new NetStream(data);
      plot_id = ns.ReadUInt32();
    }
  }

  public class promote_guild_auth_rsp : Packet
  {
    public promote_guild_auth_rsp(byte[] data)
      : base(ID.promote_guild_auth_rsp, data)
    {
      int index = 0;

      uint role_id = ReadUInt32(data, ref index);
      uint auth = ReadUInt32(data, ref index);

      // The member's new auth is stored and the guild info patched before the promote event fires,
      // so listeners run after the model change.
      GameSystem.Singleton<GuildSystem>.Current.ChangeGuildMemberInfo(role_id, auth);
      GameSystem.Singleton<GuildSystem>.Current.PatchInfo(GameSystem.Singleton<GuildSystem>.Current.GetMyGuild());
      GameEvent.Notify(EventID.GuildPromote);
    }
  }

  public class promote_guild_building_lv_rsp : Packet
  {
    public uint conf_id;

    public promote_guild_building_lv_rsp(byte[] data)
      : base(ID.promote_guild_building_lv_rsp, data)
    {
      NetStream ns = new NetStream(data);
      conf_id = ns.ReadUInt32();
    }
  }

  public class quit_guild_rsp : Packet
  {
    public quit_guild_rsp(byte[] data) : base(ID.quit_guild_rsp, data)
    {
      // Like the stone message, the payload is unused and only the quit event is raised.
      GameEvent.Notify(EventID.GuildQuit);
    }
  }

  //商店购买
  public class random_shop_buy_rsp : Packet
  {
    public random_shop_buy_rsp(byte[] data) : base(ID.random_shop_buy_rsp, data)
    {

      int start = 0;
      // BitConverter reads each uint in the machine's byte order at offsets 0, 4 and 8.
      uint shop_id = BitConverter.ToUInt32(data, start);
      start += 4;
      uint index = BitConverter.ToUInt32(data, start);
      start += 4;
      uint stock = BitConverter.ToUInt32(data, start);
      start += 4;

      Cafe.Model.Shop shopmodel = RandomShopSystem.GetShop((Cafe.Model.Shop.ID)shop_id);
      // Stock is only written when both the shop and the merchandise slot exist locally. The
      // update event is raised either way.
      if (shopmodel != null)
      {
        Cafe.Model.ShopMerchandise shopMerchand = shopmodel.GetMerchandise((int)index);
        if (shopMerchand != null)
        {
          shopMerchand.Stock = (int)stock;
          shopmodel.PatchMerchandise((int)index, shopMerchand);
        }
      }
      GameEvent.Notify(new Cafe.GameEvents.EventShopItemUpdate((int)shop_id, (int)index, (int)stock));
    }
  }
  // 读邮件
  public class read_mail_rsp : Packet
  {
    public read_mail_rsp(byte[] data) : base(ID.read_mail_rsp, data)
    {
      int start = 0;
      uint mailid = BitConverter.ToUInt32(data, start);
      start += 4;
      // The mail is marked read only if it is cached locally. The read event still fires for
      // unknown ids.
      Cafe.Model.Mail mail = GameSystem.Singleton<MailSystem>.Current.GetMailInfo((Cafe.Model.Mail.ID)mailid);
      if (mail != null)
      {
        mail.IsRead = true;
      }
      GameEvent.Notify(new Cafe.GameEvents.EventMailRead((int)mailid));

    }
  }


  public class recover_guild_stone_rsp : Packet
  {
    public byte is_success;
    public uint cur_level;

    public recover_guild_stone_rsp(byte[] data)
      : base(ID.recover_guild_stone_rsp, data)
    {
      NetStream ns = new NetStream(data);
      is_success = ns.ReadByte();
      cur_level = ns.ReadUInt32();
      GameEvent.Notify(EventID.GuildRecover);
    }
  }

  // 刷新商店
  public class refresh_random_shop_rsp : Packet
  {
    public refresh_random_shop_rsp(byte[] data) : base(ID.refresh_random_shop_rsp, data)
    {
      int start = 0;
      // Only the first uint is read.
      uint shop_id = BitConverter.ToUInt32(data, start);
      start += 4;
    }
  }

  // 获取玩家完整信息
  public class get_role_whole_info_rsp : Packet
  {
    public get_role_whole_info_rsp(byte[] data)
      : base(ID.get_role_whole_info_rsp, data)
    {
      int start = 0;
      uint role_id = Packet.ReadUInt32(data, ref start);
      // Each initializer entry advances start, so entries must stay in wire order: the name, then
      // thirteen uints, then the guild name.
      Info info = new Info
      {
        role_name = Packet.ReadString(data, ref start, 32),
        vip = Packet.ReadUInt32(data, ref start),
        occup = Packet.ReadUInt32(data, ref start),
        diamond = Packet.ReadUInt32(data, ref start),
        gold = Packet.ReadUInt32(data, ref start),
        lv = Packet.ReadUInt32(data, ref start),
        exp = Packet.ReadUInt32(data, ref start),
        zhenqi = Packet.ReadUInt32(data, ref start),
        shengwang = Packet.ReadUInt32(data, ref start),
        tili = Packet.ReadUInt32(data, ref start),
        tili_time = Packet.ReadUInt32(data, ref start),
        cur_hp = Packet.ReadUInt32(data, ref start),
        guild_id = Packet.ReadUInt32(data, ref start),
        guild_name = Packet.ReadString(data, ref start, 32),
      };
      // Fifteen equip records follow the guild name, each an instance id followed by a star id.
      for (int i = 0; i < info.on_equip_arr.Length; i++)
      {

        EquipInfo equip = new EquipInfo();
        equip.instance_id = Packet.ReadUInt64(data, ref start);
        equip.star_id = Packet.ReadUInt32(data, ref start);
        info.on_equip_arr[i] = equip;
      }

      // An existing role is reused if present, otherwise a new one is created; either way it is
      // patched back into RoleSystem.
      Cafe.Model.Role role = RoleSystem.GetRole((Cafe.Model.RoleID)role_id) ?? new Cafe.Model.Role((Cafe.Model.RoleID)role_id);
      role.Name = info.role_name;
      // The packet's diamond is stored as Gold and its gold as Copper. The unfixed-info and charge
      // handlers use the same mapping.
      role.Gold = info.diamond;
      role.Copper = info.gold;
      role.Level = info.lv;
      role.Exp = info.exp;
      role.HpMax = info.cur_hp;
      role.GuildId = info.guild_id;
      role.GuildName = info.guild_name;
      RoleSystem.PatchRole(role);
    }

    public class EquipInfo
    {
      public ulong instance_id;
      public uint star_id;
    }


    public class Info
    {
      public string role_name;
      public uint vip;
      public uint occup;
      public uint diamond;
      public uint gold;
      public uint lv;
      public uint exp;
      public uint zhenqi;
      public uint shengwang;
      public uint tili;
      public uint tili_time;
      public uint cur_hp;
      public uint guild_id;
      public string guild_name;
      public EquipInfo[] on_equip_arr = new EquipInfo[15];
    }
  }

  // 获取玩家非固定属性（等级经验金钱）
  public class get_role_unfixed_info_rsp : Packet
  {
    public Cafe.Model.RoleAttrSet attrs;

    public get_role_unfixed_info_rsp(byte[] data)
      : base(ID.get_role_unfixed_info_rsp, data)
    {
      int start = 0;
      // The item constructor parses the payload itself and advances start past what it reads.
      c_role_unfixed_info_item unitInfo = new c_role_unfixed_info_item(data, ref start);

      attrs = new Cafe.Model.RoleAttrSet
      {
        Gold = unitInfo.diamond,
        Copper = unitInfo.gold,
        Level = unitInfo.lv,
        Exp = unitInfo.exp,
      };
    }
  }

  // 玩家充值通知
  public class notify_charge_rsp : Packet
  {
    public notify_charge_rsp(byte[] data)
      : base(ID.notify_charge_rsp, data)
    {
      int start = 0;
      // A single uint at offset 0 is stored as the local role's Copper, and only if the local role
      // is loaded.
      uint curGold = BitConverter.ToUInt32(data, start);
      start += 4;

      Cafe.Model.Role me = RoleSystem.GetRole(RoleSystem.MyId);
      if (me != null) { me.Copper = curGold; }
    }
  }

  public class arena_enter_ntf : Packet
  {
    public uint unit_id;
    public int x;
    public int y;

    public arena_enter_ntf(byte[] data)
      : base(ID.arena_enter_ntf, data)
    {
      NetStream ns = new NetStream(data);
      unit_id = ns.ReadUInt32();
      x = ns.ReadInt32();
      y = ns.ReadInt32();
    }
  }

  public class role_change_mask_rsp : Packet
  {
    public uint mask_word;

    public role_change_mask_rsp(byte[] data)
      : base(ID.role_change_mask_rsp, data)
    {
      NetStream ns = new NetStream(data);
      mask_word = ns.ReadUInt32();
    }
  }

  public class role_change_target_rsp : Packet
  {
    public uint target_unit_id
    {
      get;
      set;
    }

    public role_change_target_rsp(byte[] data)
      : base(ID.role_change_target_rsp, data)
    {
      NetStream ns = new NetStream(data);
      target_unit_id = ns.ReadUInt32();
    }
  }

  public class role_enter_level_ntf : Packet
  {
    public uint level_id;
    public float x;
    public float y;
    public uint release_time;
    public uint direction;
    public role_enter_level_ntf(byte[] data)
      : base(ID.role_enter_level_ntf, data)
    {
      NetStream ns = new NetStream(data);
      level_id = ns.ReadUInt32();
      // Positions arrive as integer hundredths, e.g. -250 becomes -2.5f.
      x = ns.ReadInt32() / 100f;
      y = ns.ReadInt32() / 100f;
      Log.Debug("x={0},y={1},data={2}", x, y, data.Length);
      release_time = ns.ReadUInt32();
      // The direction is read as a full uint but cast to byte, so only its low 8 bits reach
      // byte2yaw.
      direction = Cafe.Utility.byte2yaw((byte)ns.ReadUInt32());
    }
  };

  public class role_enter_level_rsp : Packet
  {
    public role_enter_level_rsp(byte[] data)
        : base(ID.role_enter_level_rsp, data)
    {
      NetStream ns = new NetStream(data);
      level_id = ns.ReadUInt32();
      x = ns.ReadInt32() / 100f;
      y = ns.ReadInt32() / 100f;

      // The next entry point is set before the role lookup, so it is updated even when the local
      // role is missing. The role patch and entered event happen only when it exists.
      Cafe.SceneSystem.NextEntryPoint.MapId = (int)level_id;
      Cafe.SceneSystem.NextEntryPoint.Position.x = x;
      Cafe.SceneSystem.NextEntryPoint.Position.y = y;

      Cafe.Model.Role role = RoleSystem.GetRole(RoleSystem.MyId);
      if (role != null)
      {
        role.MapId = level_id;
        role.MapX = x;
        role.MapY = y;
        RoleSystem.PatchRole(role);

        GameEvent.Notify(new Cafe.GameEvents.EventSceneRoleEntered((int)level_id));
      }
    }

    public uint level_id
    {
      // Values live in the Packet property store under string keys. Each getter and setter pair
      // must use the same key, or reads return something else.
      get { return (uint)GetProperty("level_id").ToInt(); }
      private set
      {
        SetProperty("level_id", value);
      }
    }

    public float x
    {
      get { return GetProperty("x").ToFloat(); }
      private set
      {
        SetProperty("x", value);
      }
    }

    public float y
    {
      get { return GetProperty("y").ToFloat(); }
      private set
      {
        SetProperty("y", value);
      }
    }
  }




  public class level_play_begin_rsp : Packet
  {
    public level_play_begin_rsp(byte[] data)
      : base(ID.level_play_begin_rsp, data)
    {
      NetStream ns = new NetStream(data);
      scene_id = ns.ReadUInt32();
      map_id = ns.ReadUInt32();
      // Scene id, map id, then x and y in hundredths, the same coordinate scale as the level entry
      // messages.
      x = ns.ReadInt32() / 100f;
      y = ns.ReadInt32() / 100f;
    }
    public uint scene_id
    {
      get;
      set;
    }

    public uint map_id
    {
      get;
      set;
    }

    public float x
    {
      get;
      set;
    }

    public float y
    {
      get;
      set;
    }
  }


  public class move_rsp : Packet
  {
    public uint unitId { get; set; }
    public float x { get; set; }
    public float y { get; set; }
    public uint yaw { get; set; }
    public float velocity { get; set; }

    public uint cate { get; set; }

    public move_rsp(byte[] data)
      : base(ID.move_rsp, data)
    {
      NetStream ns = new NetStream(data);
      int index = 0;
      unitId = ns.ReadUInt32();
      // x and y are integer hundredths scaled to floats, and yaw is a single byte converted by
      // byte2yaw.
      x = ns.ReadInt32() / 100f;
      y = ns.ReadInt32() / 100f;
      yaw = Utility.byte2yaw(ns.ReadByte());
      // The velocity is read as a uint and stored in a float property, so it is always a whole
      // non-negative value.
      velocity = ns.ReadUInt32();

      // The category uses the same plus-one convention as the sight lists, where 1 means a role
      // and 2 an NPC.
      cate = GameSystem.Singleton<NetSystem>.Current.GetUnitType(unitId) + 1;
    }
  }

  public class get_goods_list_rsp : Packet
  {
    public get_goods_list_rsp(byte[] data)
      : base(ID.get_goods_list_rsp, data)
    {
      int start = 0;
      // The count byte is consumed first so that start points at the first item.
      byte item_count = data[start++];
      // Exactly eight item records are parsed, whatever the count says. Each item constructor
      // advances start.
      for (int i = 0; i < 8; i++)
      {
        new c_goods_item(data, ref start);
      }
    }
  }

  public class notify_goods_list_rsp : Packet
  {
    public notify_goods_list_rsp(byte[] data)
      : base(ID.notify_goods_list_rsp, data)
    {
      int start = 0;
      // This list has no leading count; four item records start at offset 0.
      for (int i = 0; i < 4; i++)
      {
        new c_goods_item(data, ref start);
      }
    }
  }

  public class role_leave_level_rsp : Packet
  {
    public role_leave_level_rsp(byte[] data)
      : base(ID.role_leave_level_rsp, data)
    { }
  }

  public class role_npc_interaction_rsp : Packet
  {
    public role_npc_interaction_rsp(byte[] data)
      : base(ID.role_npc_interaction_rsp, data)
    { }
  }

  public class role_revive_rsp : Packet
  {
    public role_revive_rsp(byte[] data)
      : base(ID.role_revive_rsp, data)
    { }
  }

  public class S2C_NPC_DIRECTION_NTF : Packet
  {
    /// <summary>NPC uint</summary>
    public uint unit_id;
    public uint direction;

    public S2C_NPC_DIRECTION_NTF(byte[] data)
      : base(ID.S2C_NPC_DIRECTION_NTF, data)
    {
      NetStream ns = new NetStream(data);
      unit_id = ns.ReadUInt32();
      // As with level entry, only the low byte of the uint direction is passed to byte2yaw.
      direction = Utility.byte2yaw((byte)ns.ReadUInt32());
    }
  }

  public class role_touch_npc_rsp : Packet
  {
    public role_touch_npc_rsp(byte[] data)
      : base(ID.role_touch_npc_rsp, data)
    { }
  }

  public class search_guild_rsp : Packet
  {
    public uint guild_id;
    public string guild_name;
    public uint icon_id;
    public uint chief_id;
    public string chief_name;
    public uint stone_max_level;
    public uint stone_cur_level;
    public uint cur_member_cnt;

    public search_guild_rsp(byte[] data)
      : base(ID.search_guild_rsp, data)
    {
      NetStream ns = new NetStream(data);
      guild_id = ns.ReadUInt32();
      // Name fields are read with a length argument of 32, the same as the guild and role names
      // elsewhere in this protocol.
      guild_name = ns.ReadUTF8(32);
      icon_id = ns.ReadUInt32();
      chief_id = ns.ReadUInt32();
      chief_name = ns.ReadUTF8(32);
      stone_max_level = ns.ReadUInt32();
      stone_cur_level = ns.ReadUInt32();
      cur_member_cnt = ns.ReadUInt32();
    }
  }

  public class send_mail_rsp : Packet
  {
    public send_mail_rsp(byte[] data)
      : base(ID.send_mail_rsp, data)
    { }
  }

  public class stone_wl_compound_rsp : Packet
  {
    public byte is_success;

    public stone_wl_compound_rsp(byte[] data)
      : base(ID.stone_wl_compound_rsp, data)
    {
      NetStream ns = new NetStream(data);
      is_success = ns.ReadByte();
      // The event receives the raw success byte; this handler does not interpret it.
      GameEvent.Notify(new Cafe.GameEvents.EventGemCompose(is_success));
    }
  }

  public class chat_rsp : Packet
  {
    public chat_rsp(byte[] data)
      : base(ID.chat_rsp, data)
    {
      Cafe.Model.ChatInfo chat = new Cafe.Model.ChatInfo();
      int start = 0;
      // The fixed layout is uid, occup, vip and channel (4 bytes each), a 32-byte nick, a 4-byte
      // extra, then 256 bytes of text. That totals 308 bytes, and shorter data throws.
      uint uid = BitConverter.ToUInt32(data, start);
      start += 4;
      chat.RoleId = (Cafe.Model.RoleID)uid;
      uint occup = BitConverter.ToUInt32(data, start);
      start += 4;
      uint vip = BitConverter.ToUInt32(data, start);
      start += 4;
      uint channel = BitConverter.ToUInt32(data, start);
      start += 4;
      chat.Channel = (int)channel;
      int strLen = 32;
      // The name and text fields are NUL-padded, so trailing zero characters are trimmed after
      // UTF-8 decoding.
      string nick = System.Text.Encoding.UTF8.GetString(data, start, strLen).TrimEnd('\0');
      start += strLen;
      chat.RoleName = nick;
      uint extra = BitConverter.ToUInt32(data, start);
      start += 4;
      strLen = 256;
      string monologue = System.Text.Encoding.UTF8.GetString(data, start, strLen).TrimEnd('\0');
      start += strLen;
      chat.Content = monologue;

      ChatSystem.ReceiveChat(chat);
      // The chat is delivered before the sender's role data is requested.
      RoleSystem.FetchRole((Cafe.Model.RoleID)uid);
    }
  }

  public class transfer_guild_auth_rsp : Packet
  {
    public transfer_guild_auth_rsp(byte[] data)
      : base(ID.transfer_guild_auth_rsp, data)
    {
      int index = 0;

      uint role_id = ReadUInt32(data, ref index);
      // The new leader gets auth value 1 and the local role gets 4, then LeaderId and the guild
      // info are updated before the transfer event fires.
      GameSystem.Singleton<GuildSystem>.Current.ChangeGuildMemberInfo(role_id, 1);
      GameSystem.Singleton<GuildSystem>.Current.ChangeGuildMemberInfo((uint)(int)RoleSystem.MyId, 4);
      GameSystem.Singleton<GuildSystem>.Current.GetMyGuild().LeaderId = (Cafe.Model.RoleID)(int)role_id;
      GameSystem.Singleton<GuildSystem>.Current.PatchInfo(GameSystem.Singleton<GuildSystem>.Current.GetMyGuild());
      GameEvent.Notify(EventID.GuildTransfer);
    }
  }

  public class update_role_custom_info_rsp : Packet
  {
    public update_role_custom_info_rsp(byte[] data)
      : base(ID.update_role_custom_info_rsp, data)
    { }
  }

  public class C2S_TEAM_INFO_FET : RequestStream
  {
    public C2S_TEAM_INFO_FET(uint team)
      : base(ID.C2S_TEAM_INFO_FET)
    {
      Write(team);
    }
  }

  public class S2C_TEAM_INFO : Packet
  {
    public uint team_id;
    public uint ally_id;
    public uint[] member;

    public S2C_TEAM_INFO(byte[] data)
      : base(ID.S2C_TEAM_INFO, data)
    {
      NetStream ns = new NetStream(data);
      team_id = ns.ReadUInt32();
      ally_id = ns.ReadUInt32();
      // Exactly five member ids follow the team and ally ids.
      member = ns.ReadUInt32Array(5);
    }
  }

  public class C2S_TEAM_LEADER_CHANGE : RequestStream
  {
    public C2S_TEAM_LEADER_CHANGE(uint targetRoleId)
      : base(ID.C2S_TEAM_LEADER_CHANGE)
    {
      Write(targetRoleId);
    }
  }
}
