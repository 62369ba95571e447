/*
 * Decodes fixed-layout binary records from a packet buffer and applies most of them straight to
 * client state. Each constructor lets the NetPacketItem base run first. It then reads its fields
 * at startIndex and moves that shared cursor past every field, so records can be parsed back to
 * back. In goods, equipment and friend records, op_type 2 removes and 1 or 3 fetch-or-create and
 * patch. Battle attributes go onto a passed Role, custom info is deserialised and then announced,
 * and stage and shop records only keep their values in public fields.
 */
using Cafe;
using Cafe.Core;
using Cafe.Model;
using System;
using System.Text;

namespace Cafe.NetPacket
{
    // 一条物品数据
    public class c_goods_item : NetPacketItem
    {
        // op_type 为 1 是更新 为 2 是移除 为 3 则是新增
        public c_goods_item(byte[] data, ref int startIndex)
            : base(data, ref startIndex)
        {
            // After the base fields come op_type, a 64-bit item id, a prototype id and a quantity:
            // 20 bytes, read by BitConverter in the platform's byte order. All of them are read
            // before op_type is checked, so the cursor always ends past the record.
            uint op_type = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            ulong id = BitConverter.ToUInt64(data, startIndex);
            startIndex += 8;
            uint goodsId = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            uint num = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            ItemID itemId = (ItemID)id;
            ItemPrototype.ID protoId = (ItemPrototype.ID)goodsId;

            // item stays null when op_type is not 1, 2 or 3, so an unknown operation changes
            // nothing.
            Item item = null;

            if (op_type == 2)
            {
                // 删除
                InventorySystem.RemoveItem(itemId);
            }
            else
            {
                // 更新
                if (op_type == 1 || op_type == 3)
                {
                    // The item already in the inventory is reused if there is one; otherwise a new
                    // Item is built. This makes ops 1 and 3 behave the same.
                    item = InventorySystem.GetItem(itemId) ?? new Item(itemId, protoId);
                }

                if (item != null)
                {
                    // The quantity is set before PatchItem, so the patched item carries the new
                    // count.
                    item.SetAttribute(AttrID.Quantity, num);
                    InventorySystem.PatchItem(item);

                    {
                        ItemPrototype proto = item.GetProto();

                        // Goods and materials both go into the backpack. An item of any other
                        // prototype kind is patched but not placed there, and a missing prototype
                        // is only logged.
                        if (proto != null)
                        {
                            if (proto.IsGoods())
                            {
                                InventorySystem.GetBackpack().FindOrAddItem(itemId);
                            }
                            else if (proto.IsMaterial())
                            {
                                InventorySystem.GetBackpack().FindOrAddItem(itemId);
                            }
                        }
                        else
                        {
                            Log.Debug("error: item proto not found. id={0} protoId={1}", item.Id, item.ProtoId);
                        }
                    }
                }
            }
        }
    }

    public class c_equip_item : NetPacketItem
    {
        public c_equip_item(byte[] data, ref int startIndex)
            : base(data, ref startIndex)
        {
            // The layout is the same as a goods record minus the quantity: 16 bytes.
            uint op_type = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            ulong id = BitConverter.ToUInt64(data, startIndex);
            startIndex += 8;
            uint equipId = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            ItemID itemId = (ItemID)id;
            ItemPrototype.ID protoId = (ItemPrototype.ID)equipId;

            Item item = null;

            if (op_type == 2)
            {
                // 删除
                InventorySystem.RemoveItem(itemId);
            }
            else
            {
                // 更新
                if (op_type == 1 || op_type == 3)
                {
                    item = InventorySystem.GetItem(itemId) ?? new Item(itemId, protoId);
                }

                if (item != null)
                {
                    InventorySystem.PatchItem(item);

                    var equipments = InventorySystem.GetMyEquipments();

                    // Only a slot index of -1 sends the item to the backpack; any other index
                    // leaves the backpack alone.
                    int index = equipments.GetSlotIndex(itemId);

                    if (index == -1)
                    {
                        InventorySystem.GetBackpack().FindOrAddItem(itemId);
                    }
                }
            }
        }
    }

    public class c_battle_attr_item : NetPacketItem
    {
        public c_battle_attr_item(byte[] data, ref int startIndex, uint part, ref Role role)
            : base(data, ref startIndex)
        {
            // The 8-byte id/value pair is always read, but it is applied to role only when part
            // equals 7.
            uint attr_id = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            uint attr_value = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            if (part == 7)
            {
                role.SetAttribute((AttrID)attr_id, attr_value);
            }
        }
    }

    public class c_friend_item : NetPacketItem
    {
        public c_friend_item(byte[] data, ref int startIndex)
            : base(data, ref startIndex)
        {
            // The layout is op_type, the friend id, a 32-byte name, and then five 4-byte fields:
            // 60 bytes after the base.
            uint op_type = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            uint friend_id = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            int fn_length = 32;
            // TrimEnd strips the zero padding, so "Ann" followed by 29 zero bytes decodes to
            // "Ann".
            string friend_name = System.Text.Encoding.UTF8.GetString(data, startIndex, fn_length).TrimEnd('\0');
            startIndex += fn_length;
            uint friend_reserved = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            uint friend_level = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            uint friend_fight_power = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            uint isOnline = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            uint friendState = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            FriendInfo item = null;
            if (op_type == 2)
            {
                // 删除
                FriendSystem.RemoveInfo((RoleID)friend_id);
            }
            else
            {
                // This runs for every op_type except 2, so the role is updated even when the patch
                // below is skipped.
                Role role = RoleSystem.GetRole((RoleID)friend_id) ?? new Role((RoleID)friend_id);
                int oldLevel = role.GetAttribute(AttrID.Level).ToInt();
                // The level is compared before role.Level is overwritten. For example, stored 10
                // and received 12 raises the event with old 10 and new 12.
                if (oldLevel != friend_level)
                {
                    GameEvent.Notify(new GameEvents.EventPlayerLevelChanged((int)role.Id, oldLevel, (int)friend_level));
                }
                role.Name = friend_name;
                role.Level = friend_level;
                role.FightPower = friend_fight_power;

                // Only ops 1 and 3 register the role and the friend entry. isOnline treats any
                // nonzero value as online.
                if (op_type == 1 || op_type == 3)
                {
                    item = FriendSystem.GetFriendInfo((RoleID)friend_id) ?? new FriendInfo();
                    item.RoleId = (RoleID)friend_id;
                    item.FriendState = (FriendInfo.State)friendState;
                    item.IsOnline = isOnline != 0;

                    RoleSystem.PatchRole(role);
                    FriendSystem.PatchInfo(item);
                }
            }
        }
    }

    // 修改角色自定义信息
    public class c_role_custom_info_item : NetPacketItem
    {
        public c_role_custom_info_item(byte[] data, ref int startIndex)
            : base(data, ref startIndex)
        {
            uint fieldNumber = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
            int totalLength = 256;
            byte[] customInfo = new byte[totalLength];
            // Exactly 256 bytes are copied after the 4-byte field number. Array.Copy throws if
            // fewer remain.
            Array.Copy(data, startIndex, customInfo, 0, totalLength);
            startIndex += totalLength;
            // Deserialize finishes before the CustomValue event is raised.
            CustomInfo.Deserialize(customInfo);
            GameEvent.Notify(Cafe.EventID.CustomValue);
        }
    }

    //试炼副本相关信息
    public class c_stage_item : NetPacketItem
    {
        public uint op_type;
        public uint stage_id;
        public uint stage_difficulty;
        public uint pass_star;
        public uint pass_time;
        public uint fight_cnt;
        public uint buy_cnt;
        public uint end_time;

        // op_type 为 1 是更新 为 2 是移除 为 3 则是新增
        public c_stage_item(byte[] data, ref int startIndex)
            : base(data, ref startIndex)
        {
            // Packet.ReadUInt32 advances startIndex through ref, so these reads must follow the
            // record's field order. op_type is stored but not acted on.
            op_type = Packet.ReadUInt32(data, ref startIndex);
            stage_id = Packet.ReadUInt32(data, ref startIndex);
            stage_difficulty = Packet.ReadUInt32(data, ref startIndex);
            pass_star = Packet.ReadUInt32(data, ref startIndex);
            pass_time = Packet.ReadUInt32(data, ref startIndex);
            fight_cnt = Packet.ReadUInt32(data, ref startIndex);
            buy_cnt = Packet.ReadUInt32(data, ref startIndex);
            end_time = Packet.ReadUInt32(data, ref startIndex);
        }
    }

    // 一个商店数据
    public class c_random_shop_item : NetPacketItem
    {
        public uint shop_type;                  // 商店类型 
        public uint next_refresh_time;          // 下次刷新时间
        public uint refresh_cnt;                // 刷新次数
        public c_random_shop_grid_item[] grid_arr;

        public c_random_shop_item(byte[] data, ref int startIndex)
            : base(data, ref startIndex)
        {
            shop_type = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            next_refresh_time = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            refresh_cnt = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            // The grid count is fixed at 12 rather than read from the packet, and each grid
            // consumes its two 4-byte fields.
            grid_arr = new c_random_shop_grid_item[12];
            for (int i = 0; i < grid_arr.Length; i++)
            {
                grid_arr[i] = new c_random_shop_grid_item(data, ref startIndex);
            }
        }
    }

    // 一个商店格子数据
    public class c_random_shop_grid_item : NetPacketItem
    {
        public uint random_id;              // 随机物品的id
        public uint buy_times;              // 该物品已购买次数

        public c_random_shop_grid_item(byte[] data, ref int startIndex)
            : base(data, ref startIndex)
        {
            // Reading random_id and then buy_times leaves the cursor at the start of the next
            // grid.
            random_id = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;

            buy_times = BitConverter.ToUInt32(data, startIndex);
            startIndex += 4;
        }
    }
}
