/*
 * Turns a message ID and its raw payload into a packet object. It matches the ID against a fixed
 * list of cases and calls the constructor of the class that shares its name, passing the byte
 * array unchanged. The single static method holds no state, so calls do not depend on each other
 * or on their order. An ID with no matching case is logged and yields null instead of a packet, so
 * callers must check the result before using it. Supporting a new incoming message means adding
 * both the ID member and a case here.
 */
namespace Cafe.NetPacket
{
	/// <summary>
	/// Static and without fields, so nothing needs initializing before CreatePacket is called and
	/// no state is carried between calls; each call allocates a fresh packet object and keeps no
	/// reference to it after returning.
	/// </summary>
	public static class Factory
	{
		/// <summary>
		/// Dispatches purely on id: data is not read, checked or measured here but handed to the
		/// chosen constructor, so handling of a null, empty or short array rests entirely with that
		/// packet type. There is no try/catch, so any exception a constructor throws leaves this
		/// method and reaches the caller rather than producing null. Because arrays are reference
		/// types, the constructor receives the same array the caller passed, not a separate buffer.
		/// </summary>
		public static IPacket CreatePacket(ID id, byte[] data)
		{
			// Starts as null because the default branch assigns nothing; C# definite assignment
			// requires a value on every path before the return, and null is also what the caller
			// sees for an unhandled ID.
			IPacket packet = null;
			// A switch on enum constants: each case label must be a distinct constant, so two ID
			// members with the same underlying value cannot both appear here without a compile
			// error. C# forbids falling from one case into the next, which is why every case ends
			// in break; the order of the cases does not affect which one matches.
			switch (id) {
			// Error messages get no special treatment at this level: S2C_MSG_ERROR is built and
			// returned like any other packet, so interpreting it is left to whatever receives the
			// result.
			case ID.S2C_MSG_ERROR:
				// Each class built in this switch must be assignable to IPacket or its assignment
				// fails to compile, which holds for every case below as well.
				packet = new S2C_MSG_ERROR(data);
				break;
			// Worked trace: CreatePacket(ID.S2C_HEART_BEAT, bytes) matches this label, runs new
			// S2C_HEART_BEAT(bytes), breaks out of the switch and returns that object typed as
			// IPacket; no other case is evaluated.
			case ID.S2C_HEART_BEAT:
				packet = new S2C_HEART_BEAT(data);
				break;
			// The constructor receives exactly the array the caller supplied, with no offset or
			// length alongside it, so it must decide on its own where to start and stop reading.
			case ID.S2C_GAME_ENTER:
				packet = new S2C_GAME_ENTER(data);
				break;
			case ID.S2C_GAME_LOGOUT:
				packet = new S2C_GAME_LOGOUT(data);
				break;
			case ID.S2C_ROLE_DELETE:
				packet = new S2C_ROLE_DELETE(data);
				break;
			case ID.S2C_ACCOUNT_LOGIN:
				packet = new S2C_ACCOUNT_LOGIN(data);
				break;
			case ID.S2C_ACCOUNT_ROLE_CREATE:
				packet = new S2C_ACCOUNT_ROLE_CREATE(data);
				break;
			case ID.S2C_ACCOUNT_ROLE_LIST:
				packet = new S2C_ACCOUNT_ROLE_LIST(data);
				break;
			case ID.S2C_ACCOUNT_RANDOM_NAME:
				packet = new S2C_ACCOUNT_RANDOM_NAME(data);
				break;
			// Labels mix two naming styles: upper-case S2C_ names and lower-case names ending in
			// _rsp or _ntf. The switch treats them identically, matching only on the enum value,
			// so the style has no effect on dispatch.
			case ID.get_role_whole_info_rsp:
				packet = new get_role_whole_info_rsp(data);
				break;
			case ID.get_role_unfixed_info_rsp:
				packet = new get_role_unfixed_info_rsp(data);
				break;
			case ID.S2C_OTHER_ROLE_INFO:
				packet = new S2C_OTHER_ROLE_INFO(data);
				break;
			case ID.get_role_brief_info_rsp:
				packet = new get_role_brief_info_rsp(data);
				break;
			case ID.notify_role_brief_list_rsp:
				packet = new notify_role_brief_list_rsp(data);
				break;
			case ID.notify_role_guild_rsp:
				packet = new notify_role_guild_rsp(data);
				break;
			case ID.get_role_show_list_rsp:
				packet = new get_role_show_list_rsp(data);
				break;
			case ID.notify_charge_rsp:
				packet = new notify_charge_rsp(data);
				break;
			case ID.S2C_ROLE_AVATAR_NTF:
				packet = new S2C_ROLE_AVATAR_NTF(data);
				break;
			// S2C_ROLE_AVATAR_NTF4 is a separate enum member with its own class; nothing here
			// relates it to S2C_ROLE_AVATAR_NTF, so removing either case sends that ID to the
			// default branch even while the other still works.
			case ID.S2C_ROLE_AVATAR_NTF4:
				packet = new S2C_ROLE_AVATAR_NTF4(data);
				break;
			case ID.S2C_ROLE_AVATAR_EX_NTF:
				packet = new S2C_ROLE_AVATAR_EX_NTF(data);
				break;
			case ID.S2C_ROLE_AVATAR_EX_NTF4:
				packet = new S2C_ROLE_AVATAR_EX_NTF4(data);
				break;
			case ID.role_change_mask_rsp:
				packet = new role_change_mask_rsp(data);
				break;
			case ID.level_play_begin_rsp:
				packet = new level_play_begin_rsp(data);
				break;
			case ID.move_rsp:
				packet = new move_rsp(data);
				break;
			case ID.notify_enter_sight_rsp:
				packet = new notify_enter_sight_rsp(data);
				break;
			case ID.notify_leave_sight_rsp:
				packet = new notify_leave_sight_rsp(data);
				break;
			case ID.notify_sight_id_list_in_rsp:
				packet = new notify_sight_id_list_in_rsp(data);
				break;
			case ID.notify_sight_id_list_out_rsp:
				packet = new notify_sight_id_list_out_rsp(data);
				break;
			case ID.notify_role_change_scene_rsp:
				packet = new notify_role_change_scene_rsp(data);
				break;
			case ID.role_enter_level_rsp:
				packet = new role_enter_level_rsp(data);
				break;
			case ID.notify_role_change_level_rsp:
				packet = new notify_role_change_level_rsp(data);
				break;
			case ID.move_to_halt_rsp:
				packet = new move_to_halt_rsp(data);
				break;
			case ID.halt_to_move_rsp:
				packet = new halt_to_move_rsp(data);
				break;
			case ID.role_leave_level_rsp:
				packet = new role_leave_level_rsp(data);
				break;
			case ID.role_enter_level_ntf:
				packet = new role_enter_level_ntf(data);
				break;
			case ID.S2C_ROLE_ATTR_NTF:
				packet = new S2C_ROLE_ATTR_NTF(data);
				break;
			// The same holds for the numbered and grouped attribute messages in this block:
			// S2C_ROLE_ATTR_NTF8 and the GROUP, CHUNK and ALL notifications are distinct IDs, each
			// needing its own case and its own class.
			case ID.S2C_ROLE_ATTR_NTF8:
				packet = new S2C_ROLE_ATTR_NTF8(data);
				break;
			case ID.S2C_ROLE_ATTR_GROUP_NTF:
				packet = new S2C_ROLE_ATTR_GROUP_NTF(data);
				break;
			case ID.S2C_ROLE_ATTR_CHUNK_NTF:
				packet = new S2C_ROLE_ATTR_CHUNK_NTF(data);
				break;
			case ID.S2C_ROLE_ATTR_ALL_NTF:
				packet = new S2C_ROLE_ATTR_ALL_NTF(data);
				break;
			case ID.notify_unit_mod_magic_rsp:
				packet = new notify_unit_mod_magic_rsp(data);
				break;
			case ID.notify_unit_n_target_rsp:
				packet = new notify_unit_n_target_rsp(data);
				break;
			case ID.role_change_target_rsp:
				packet = new role_change_target_rsp(data);
				break;
			// Each label pairs an ID member with the class of the same name; renaming one side
			// without the other fails to compile, since both the enum member and the constructor
			// are resolved at compile time.
			case ID.get_role_custom_info_rsp:
				packet = new get_role_custom_info_rsp(data);
				break;
			case ID.update_role_custom_info_rsp:
				packet = new update_role_custom_info_rsp(data);
				break;
			case ID.get_svr_time_rsp:
				packet = new get_svr_time_rsp(data);
				break;
			case ID.role_level_up_ntf:
				packet = new role_level_up_ntf(data);
				break;
			case ID.affect_ntf:
				packet = new affect_ntf(data);
				break;
			case ID.S2C_CD_FLAG:
				packet = new S2C_CD_FLAG(data);
				break;
			case ID.S2C_MALL_BUY:
				packet = new S2C_MALL_BUY(data);
				break;
			// Removing a case here does not remove the class or the enum member; that ID would
			// quietly start taking the default branch and returning null.
			case ID.get_goods_list_rsp:
				packet = new get_goods_list_rsp(data);
				break;
			case ID.notify_goods_list_rsp:
				packet = new notify_goods_list_rsp(data);
				break;
			case ID.mall_buy_rsp:
				packet = new mall_buy_rsp(data);
				break;
			case ID.use_goods_rsp:
				packet = new use_goods_rsp(data);
				break;
			case ID.sell_goods_rsp:
				packet = new sell_goods_rsp(data);
				break;
			case ID.get_mall_list_rsp:
				packet = new get_mall_list_rsp(data);
				break;
			case ID.use_drag_goods_rsp:
				packet = new use_drag_goods_rsp(data);
				break;
			case ID.S2C_GOODS_LIST_SELL:
				packet = new S2C_GOODS_LIST_SELL(data);
				break;
			case ID.S2C_GOODS_COMPOSE:
				packet = new S2C_GOODS_COMPOSE(data);
				break;
			case ID.S2C_GIFT_INFO:
				packet = new S2C_GIFT_INFO(data);
				break;
			case ID.S2C_BACKPACK_ITEM_USE:
				packet = new S2C_BACKPACK_ITEM_USE(data);
				break;
			case ID.S2C_BACKPACK_ITEM_LIST:
				packet = new S2C_BACKPACK_ITEM_LIST(data);
				break;
			case ID.S2C_BACKPACK_ITEM_LIST_NTF:
				packet = new S2C_BACKPACK_ITEM_LIST_NTF(data);
				break;
			case ID.S2C_BAG_LEVELUP:
				packet = new S2C_BAG_LEVELUP(data);
				break;
			case ID.get_wl_equip_list_rsp:
				packet = new get_wl_equip_list_rsp(data);
				break;
			case ID.get_wl_on_equip_list_rsp:
				packet = new get_wl_on_equip_list_rsp(data);
				break;
			case ID.get_wl_on_stone_list_rsp:
				packet = new get_wl_on_stone_list_rsp(data);
				break;
			case ID.get_wl_equip_part_enhance_lv_rsp:
				packet = new get_wl_equip_part_enhance_lv_rsp(data);
				break;
			case ID.notify_wl_equip_list_rsp:
				packet = new notify_wl_equip_list_rsp(data);
				break;
			case ID.change_wl_equip_rsp:
				packet = new change_wl_equip_rsp(data);
				break;
			case ID.enhance_wl_equip_rsp:
				packet = new enhance_wl_equip_rsp(data);
				break;
			case ID.decompose_wl_equip_rsp:
				packet = new decompose_wl_equip_rsp(data);
				break;
			case ID.inlay_wl_equip_rsp:
				packet = new inlay_wl_equip_rsp(data);
				break;
			case ID.stone_wl_compound_rsp:
				packet = new stone_wl_compound_rsp(data);
				break;
			case ID.notify_delete_wl_equip_rsp:
				packet = new notify_delete_wl_equip_rsp(data);
				break;
			case ID.fashion_dye_rsp:
				packet = new fashion_dye_rsp(data);
				break;
			case ID.S2C_EQUIP_LIST_DELETE:
				packet = new S2C_EQUIP_LIST_DELETE(data);
				break;
			case ID.item_info_fet_4_rsp:
				packet = new item_info_fet_4_rsp(data);
				break;
			// item_info_fet_rsp and item_info_fet_4_rsp just above are separate IDs dispatched to
			// separate classes; the switch never chooses between them by payload, only by the id
			// argument.
			case ID.item_info_fet_rsp:
				packet = new item_info_fet_rsp(data);
				break;
			case ID.item_ex1_fet_for_4_rsp:
				packet = new item_ex1_fet_for_4_rsp(data);
				break;
			case ID.item_ex1_ntf:
				packet = new item_ex1_ntf(data);
				break;
			case ID.avatar_change_ntf:
				packet = new avatar_change_ntf(data);
				break;
			case ID.plot_play_ntf:
				packet = new plot_play_ntf(data);
				break;
			case ID.S2C_QUEST_LIST:
				packet = new S2C_QUEST_LIST(data);
				break;
			case ID.S2C_QUEST_NTF:
				packet = new S2C_QUEST_NTF(data);
				break;
			case ID.S2C_QUEST_ACCEPT:
				packet = new S2C_QUEST_ACCEPT(data);
				break;
			case ID.S2C_QUEST_SETTLE:
				packet = new S2C_QUEST_SETTLE(data);
				break;
			case ID.give_up_quest_rsp:
				packet = new give_up_quest_rsp(data);
				break;
			case ID.S2C_DAILYS:
				packet = new S2C_DAILYS(data);
				break;
			case ID.S2C_DAILY:
				packet = new S2C_DAILY(data);
				break;
			case ID.S2C_DAILY_AWRAD:
				packet = new S2C_DAILY_AWRAD(data);
				break;
			case ID.S2C_ACHIEVEMENT:
				packet = new S2C_ACHIEVEMENT(data);
				break;
			// S2C_ACHIEVEMENT and S2C_ACHIEVEMENT1 likewise each have their own label; a new
			// variant of an existing message needs a new ID member and a new case, not a change to
			// the existing one.
			case ID.S2C_ACHIEVEMENT1:
				packet = new S2C_ACHIEVEMENT1(data);
				break;
			case ID.S2C_ACHIEVEMENT_AWARD:
				packet = new S2C_ACHIEVEMENT_AWARD(data);
				break;
			case ID.chat_rsp:
				packet = new chat_rsp(data);
				break;
			case ID.get_friend_list_rsp:
				packet = new get_friend_list_rsp(data);
				break;
			case ID.notify_friend_list_rsp:
				packet = new notify_friend_list_rsp(data);
				break;
			case ID.apply_friend_rsp:
				packet = new apply_friend_rsp(data);
				break;
			case ID.deal_apply_friend_rsp:
				packet = new deal_apply_friend_rsp(data);
				break;
			case ID.notify_apply_friend_result_rsp:
				packet = new notify_apply_friend_result_rsp(data);
				break;
			case ID.del_friend_rsp:
				packet = new del_friend_rsp(data);
				break;
			case ID.ignore_role_rsp:
				packet = new ignore_role_rsp(data);
				break;
			case ID.cancel_ignore_role_rsp:
				packet = new cancel_ignore_role_rsp(data);
				break;
			case ID.S2C_FRIEND_LIST:
				packet = new S2C_FRIEND_LIST(data);
				break;
			case ID.S2C_FRIEND_ADD_NTF:
				packet = new S2C_FRIEND_ADD_NTF(data);
				break;
			case ID.S2C_ROLE_SEARCH:
				packet = new S2C_ROLE_SEARCH(data);
				break;
			case ID.get_magic_list_rsp:
				packet = new get_magic_list_rsp(data);
				break;
			// notify_magic_list carries neither suffix; a label and its class only have to match
			// what the ID enum and the class declare, not any naming convention.
			case ID.notify_magic_list:
				packet = new notify_magic_list(data);
				break;
			case ID.notify_cur_magic_rsp:
				packet = new notify_cur_magic_rsp(data);
				break;
			case ID.mod_cur_magic_rsp:
				packet = new mod_cur_magic_rsp(data);
				break;
			case ID.magic_virtue_upgrade_rsp:
				packet = new magic_virtue_upgrade_rsp(data);
				break;
			case ID.magic_upgrade_rsp:
				packet = new magic_upgrade_rsp(data);
				break;
			case ID.get_npc_info_list_rsp:
				packet = new get_npc_info_list_rsp(data);
				break;
			case ID.hit_npc_rsp:
				packet = new hit_npc_rsp(data);
				break;
			case ID.role_npc_interaction_rsp:
				packet = new role_npc_interaction_rsp(data);
				break;
			case ID.role_touch_npc_rsp:
				packet = new role_touch_npc_rsp(data);
				break;
			case ID.S2C_NPC_DIRECTION_NTF:
				packet = new S2C_NPC_DIRECTION_NTF(data);
				break;
			case ID.S2C_UNIT_DRAG_NTF:
				packet = new S2C_UNIT_DRAG_NTF(data);
				break;
			// The arena cases map one-to-one as well; even similarly named entries such as
			// arena_ready_check_ntf and arena_ready_check_rsp are separate members routed to
			// separate classes.
			case ID.arena_queue_rsp:
				packet = new arena_queue_rsp(data);
				break;
			case ID.arena_queue_cancel_rsp:
				packet = new arena_queue_cancel_rsp(data);
				break;
			case ID.arena_queue_cnt_fet_rsp:
				packet = new arena_queue_cnt_fet_rsp(data);
				break;
			case ID.arena_ready_check_ntf:
				packet = new arena_ready_check_ntf(data);
				break;
			case ID.arena_ready_check_result_ntf:
				packet = new arena_ready_check_result_ntf(data);
				break;
			case ID.arena_ready_check_rsp:
				packet = new arena_ready_check_rsp(data);
				break;
			case ID.arena_combat_prepare_ntf:
				packet = new arena_combat_prepare_ntf(data);
				break;
			case ID.arena_queue_kicked_ntf:
				packet = new arena_queue_kicked_ntf(data);
				break;
			case ID.arena_closing_ntf:
				packet = new arena_closing_ntf(data);
				break;
			case ID.arena_cur_list_fet_rsp:
				packet = new arena_cur_list_fet_rsp(data);
				break;
			case ID.arena_last_list_fet_rsp:
				packet = new arena_last_list_fet_rsp(data);
				break;
			case ID.arena_cur_queue_fet_ntf:
				packet = new arena_cur_queue_fet_ntf(data);
				break;
			case ID.arena_host_info_fet_rsp:
				packet = new arena_host_info_fet_rsp(data);
				break;
			case ID.arena_last_host_info_fet_rsp:
				packet = new arena_last_host_info_fet_rsp(data);
				break;
			case ID.arena_enter_ntf:
				packet = new arena_enter_ntf(data);
				break;
			case ID.arena_role_status_ntf:
				packet = new arena_role_status_ntf(data);
				break;
			case ID.arena_leave_ntf:
				packet = new arena_leave_ntf(data);
				break;
			case ID.notify_arena_play_begin_rsp:
				packet = new notify_arena_play_begin_rsp(data);
				break;
			case ID.notify_arena_play_end_rsp:
				packet = new notify_arena_play_end_rsp(data);
				break;
			case ID.arena_opponent_fet_ntf:
				packet = new arena_opponent_fet_ntf(data);
				break;
			case ID.arena_score_fet_rsp:
				packet = new arena_score_fet_rsp(data);
				break;
			case ID.arena_last_score_fet_rsp:
				packet = new arena_last_score_fet_rsp(data);
				break;
			case ID.arena_quit_rsp:
				packet = new arena_quit_rsp(data);
				break;
			case ID.arena_win_closing_ntf:
				packet = new arena_win_closing_ntf(data);
				break;
			// This block holds both lower-case and S2C_ forms of similar names, such as
			// get_mail_list_rsp and S2C_MAIL_LIST; as far as this switch goes they are unrelated,
			// and each routes only to its own class.
			case ID.get_mail_list_rsp:
				packet = new get_mail_list_rsp(data);
				break;
			case ID.notify_mail_list_rsp:
				packet = new notify_mail_list_rsp(data);
				break;
			case ID.send_mail_rsp:
				packet = new send_mail_rsp(data);
				break;
			case ID.read_mail_rsp:
				packet = new read_mail_rsp(data);
				break;
			case ID.del_mail_rsp:
				packet = new del_mail_rsp(data);
				break;
			case ID.get_mail_detail_rsp:
				packet = new get_mail_detail_rsp(data);
				break;
			case ID.get_attach_rsp:
				packet = new get_attach_rsp(data);
				break;
			case ID.S2C_MAIL_LIST:
				packet = new S2C_MAIL_LIST(data);
				break;
			case ID.S2C_MAIL_DELETE:
				packet = new S2C_MAIL_DELETE(data);
				break;
			case ID.S2C_ATTACH:
				packet = new S2C_ATTACH(data);
				break;
			case ID.S2C_MAIL_QUICK_DELETE:
				packet = new S2C_MAIL_QUICK_DELETE(data);
				break;
			case ID.S2C_ATTACH_QUICK:
				packet = new S2C_ATTACH_QUICK(data);
				break;
			case ID.S2C_MAIL_COUNT:
				packet = new S2C_MAIL_COUNT(data);
				break;
			case ID.S2C_MAIL_DETAIL:
				packet = new S2C_MAIL_DETAIL(data);
				break;
			// S2C_MAIL_LIST_1 is distinct from S2C_MAIL_LIST handled earlier; both cases must
			// remain for both messages to be decoded.
			case ID.S2C_MAIL_LIST_1:
				packet = new S2C_MAIL_LIST_1(data);
				break;
			case ID.dojo_matching_rsp:
				packet = new dojo_matching_rsp(data);
				break;
			case ID.dojo_matching_result_ntf:
				packet = new dojo_matching_result_ntf(data);
				break;
			case ID.dojo_affirm_rsp:
				packet = new dojo_affirm_rsp(data);
				break;
			case ID.dojo_affirm_ntf:
				packet = new dojo_affirm_ntf(data);
				break;
			case ID.dojo_affirm_fail_ntf:
				packet = new dojo_affirm_fail_ntf(data);
				break;
			case ID.dojo_kill_info_ntf:
				packet = new dojo_kill_info_ntf(data);
				break;
			case ID.dojo_closing_ntf:
				packet = new dojo_closing_ntf(data);
				break;
			case ID.dojo_open_ntf:
				packet = new dojo_open_ntf(data);
				break;
			case ID.dojo_close_ntf:
				packet = new dojo_close_ntf(data);
				break;
			case ID.dojo_play_begin_ntf:
				packet = new dojo_play_begin_ntf(data);
				break;
			case ID.reward_info_ntf:
				packet = new reward_info_ntf(data);
				break;
			case ID.get_random_shop_rsp:
				packet = new get_random_shop_rsp(data);
				break;
			case ID.random_shop_buy_rsp:
				packet = new random_shop_buy_rsp(data);
				break;
			case ID.refresh_random_shop_rsp:
				packet = new refresh_random_shop_rsp(data);
				break;
			case ID.S2C_MATCH_INFO:
				packet = new S2C_MATCH_INFO(data);
				break;
			case ID.S2C_MATCH_TAKE:
				packet = new S2C_MATCH_TAKE(data);
				break;
			case ID.S2C_MATCH_EXIT:
				packet = new S2C_MATCH_EXIT(data);
				break;
			case ID.S2C_MATCH_INVITE:
				packet = new S2C_MATCH_INVITE(data);
				break;
			case ID.S2C_MATCH_INVITE_ACK:
				packet = new S2C_MATCH_INVITE_ACK(data);
				break;
			case ID.S2C_MATCH_KICK:
				packet = new S2C_MATCH_KICK(data);
				break;
			case ID.S2C_MATCH_READYGO:
				packet = new S2C_MATCH_READYGO(data);
				break;
			case ID.S2C_MATCH_GIVEUP:
				packet = new S2C_MATCH_GIVEUP(data);
				break;
			case ID.S2C_MATCH_SUCCESS:
				packet = new S2C_MATCH_SUCCESS(data);
				break;
			// Each call creates a new object even when the same id arrives repeatedly; nothing is
			// pooled or reused by this method.
			case ID.S2C_TEAM_INFO:
				packet = new S2C_TEAM_INFO(data);
				break;
			case ID.S2C_TEAM_LEADER_CHANGE:
				packet = new S2C_TEAM_LEADER_CHANGE(data);
				break;
			case ID.S2C_TEAM_INVITE:
				packet = new S2C_TEAM_INVITE(data);
				break;
			case ID.S2C_TEAM_INVITE_ACK:
				packet = new S2C_TEAM_INVITE_ACK(data);
				break;
			case ID.S2C_TEAM_APPLY:
				packet = new S2C_TEAM_APPLY(data);
				break;
			case ID.S2C_TEAM_APPLY_ACK:
				packet = new S2C_TEAM_APPLY_ACK(data);
				break;
			case ID.S2C_TEAM_JOIN:
				packet = new S2C_TEAM_JOIN(data);
				break;
			case ID.S2C_TEAM_QUIT:
				packet = new S2C_TEAM_QUIT(data);
				break;
			case ID.S2C_TEAM_KICK:
				packet = new S2C_TEAM_KICK(data);
				break;
			case ID.S2C_TEAM_DISBAND:
				packet = new S2C_TEAM_DISBAND(data);
				break;
			case ID.S2C_TEAM_QUERY:
				packet = new S2C_TEAM_QUERY(data);
				break;
			case ID.S2C_TEAM_WEGAY:
				packet = new S2C_TEAM_WEGAY(data);
				break;
			case ID.S2C_TEAM_WEGAY_ACK:
				packet = new S2C_TEAM_WEGAY_ACK(data);
				break;
			case ID.S2C_TEAM_WEGAY_NTF:
				packet = new S2C_TEAM_WEGAY_NTF(data);
				break;
			case ID.S2C_TEAM_MATCH:
				packet = new S2C_TEAM_MATCH(data);
				break;
			case ID.S2C_TEAM_MATCH_CONFIRM:
				packet = new S2C_TEAM_MATCH_CONFIRM(data);
				break;
			case ID.S2C_ALLY_INFO:
				packet = new S2C_ALLY_INFO(data);
				break;
			case ID.S2C_ALLY_INVITE:
				packet = new S2C_ALLY_INVITE(data);
				break;
			case ID.S2C_ALLY_INVITE_ACK:
				packet = new S2C_ALLY_INVITE_ACK(data);
				break;
			case ID.S2C_ALLY_APPLY:
				packet = new S2C_ALLY_APPLY(data);
				break;
			case ID.S2C_ALLY_APPLY_ACK:
				packet = new S2C_ALLY_APPLY_ACK(data);
				break;
			case ID.S2C_ALLY_JOIN:
				packet = new S2C_ALLY_JOIN(data);
				break;
			case ID.S2C_ALLY_QUIT:
				packet = new S2C_ALLY_QUIT(data);
				break;
			case ID.S2C_ALLY_KICK:
				packet = new S2C_ALLY_KICK(data);
				break;
			case ID.S2C_ALLY_DISBAND:
				packet = new S2C_ALLY_DISBAND(data);
				break;
			// Cases appear in blocks of related names only as a reading aid: matching is by value,
			// so a new case can go anywhere in the switch, though placing it beside its relatives
			// keeps the list searchable.
			case ID.get_guild_list_rsp:
				packet = new get_guild_list_rsp(data);
				break;
			case ID.create_guild_rsp:
				packet = new create_guild_rsp(data);
				break;
			case ID.get_guild_info_rsp:
				packet = new get_guild_info_rsp(data);
				break;
			case ID.notify_guild_brief_rsp:
				packet = new notify_guild_brief_rsp(data);
				break;
			case ID.notify_guild_announce_rsp:
				packet = new notify_guild_announce_rsp(data);
				break;
			case ID.apply_guild_rsp:
				packet = new apply_guild_rsp(data);
				break;
			case ID.deal_apply_guild_rsp:
				packet = new deal_apply_guild_rsp(data);
				break;
			case ID.invite_guild_member_rsp:
				packet = new invite_guild_member_rsp(data);
				break;
			case ID.notify_guild_invite_rsp:
				packet = new notify_guild_invite_rsp(data);
				break;
			case ID.deal_invite_guild_member_rsp:
				packet = new deal_invite_guild_member_rsp(data);
				break;
			case ID.notify_add_guild_member_rsp:
				packet = new notify_add_guild_member_rsp(data);
				break;
			case ID.notify_del_guild_member_rsp:
				packet = new notify_del_guild_member_rsp(data);
				break;
			case ID.get_guild_member_list_rsp:
				packet = new get_guild_member_list_rsp(data);
				break;
			case ID.get_guild_apply_list_rsp:
				packet = new get_guild_apply_list_rsp(data);
				break;
			case ID.kick_guild_member_rsp:
				packet = new kick_guild_member_rsp(data);
				break;
			case ID.quit_guild_rsp:
				packet = new quit_guild_rsp(data);
				break;
			case ID.promote_guild_auth_rsp:
				packet = new promote_guild_auth_rsp(data);
				break;
			case ID.demote_guild_auth_rsp:
				packet = new demote_guild_auth_rsp(data);
				break;
			case ID.mod_guild_announce_rsp:
				packet = new mod_guild_announce_rsp(data);
				break;
			case ID.transfer_guild_auth_rsp:
				packet = new transfer_guild_auth_rsp(data);
				break;
			case ID.disband_guild_rsp:
				packet = new disband_guild_rsp(data);
				break;
			case ID.search_guild_rsp:
				packet = new search_guild_rsp(data);
				break;
			case ID.place_guild_stone_rsp:
				packet = new place_guild_stone_rsp(data);
				break;
			case ID.mod_guild_manifesto_rsp:
				packet = new mod_guild_manifesto_rsp(data);
				break;
			case ID.notify_guild_manifesto_rsp:
				packet = new notify_guild_manifesto_rsp(data);
				break;
			case ID.promote_guild_building_lv_rsp:
				packet = new promote_guild_building_lv_rsp(data);
				break;
			case ID.recover_guild_stone_rsp:
				packet = new recover_guild_stone_rsp(data);
				break;
			case ID.guild_donate_rsp:
				packet = new guild_donate_rsp(data);
				break;
			case ID.get_guild_building_rsp:
				packet = new get_guild_building_rsp(data);
				break;
			case ID.notify_transfer_guild_auth_rsp:
				packet = new notify_transfer_guild_auth_rsp(data);
				break;
			case ID.S2C_GUILD_PROMOTE_ATTR:
				packet = new S2C_GUILD_PROMOTE_ATTR(data);
				break;
			case ID.S2C_GUILD_ATTR_NTF:
				packet = new S2C_GUILD_ATTR_NTF(data);
				break;
			case ID.S2C_GUILD_STONE_INFO_NTF:
				packet = new S2C_GUILD_STONE_INFO_NTF(data);
				break;
			case ID.S2C_GUILD_DONATE:
				packet = new S2C_GUILD_DONATE(data);
				break;
			case ID.S2C_GUILD_DONATE_LIST:
				packet = new S2C_GUILD_DONATE_LIST(data);
				break;
			// No case passes the id itself or any other context to the constructor, so a packet
			// class cannot learn from this call which ID produced it.
			case ID.S2C_LEVEL_LIST:
				packet = new S2C_LEVEL_LIST(data);
				break;
			case ID.S2C_LEVEL_MATCH:
				packet = new S2C_LEVEL_MATCH(data);
				break;
			case ID.S2C_LEVEL_PREPARE:
				packet = new S2C_LEVEL_PREPARE(data);
				break;
			case ID.S2C_LEVEL_SETTLE:
				packet = new S2C_LEVEL_SETTLE(data);
				break;
			case ID.S2C_DOODAD_LIST:
				packet = new S2C_DOODAD_LIST(data);
				break;
			case ID.S2C_DOODAD_TOUCH:
				packet = new S2C_DOODAD_TOUCH(data);
				break;
			case ID.S2C_PIECE_LOCATION_LIST:
				packet = new S2C_PIECE_LOCATION_LIST(data);
				break;
			case ID.S2C_PIECE_CARRIER_LIST:
				packet = new S2C_PIECE_CARRIER_LIST(data);
				break;
			case ID.S2C_PIECE_SUBMIT:
				packet = new S2C_PIECE_SUBMIT(data);
				break;
			case ID.S2C_PIECE_STATE_LIST:
				packet = new S2C_PIECE_STATE_LIST(data);
				break;
			case ID.S2C_PIECE_STATE_LIST_NTF:
				packet = new S2C_PIECE_STATE_LIST_NTF(data);
				break;
			case ID.S2C_SKIN_LIST:
				packet = new S2C_SKIN_LIST(data);
				break;
			case ID.S2C_SKIN_GAIN:
				packet = new S2C_SKIN_GAIN(data);
				break;
			case ID.S2C_BADGE_LIST:
				packet = new S2C_BADGE_LIST(data);
				break;
			case ID.S2C_BADGE_GAIN:
				packet = new S2C_BADGE_GAIN(data);
				break;
			case ID.S2C_BADGE_SELECT:
				packet = new S2C_BADGE_SELECT(data);
				break;
			// role_revive_rsp and role_revive_ntf differ only in suffix but are separate members;
			// as everywhere in this switch, the suffix carries no meaning for dispatch.
			case ID.role_revive_rsp:
				packet = new role_revive_rsp(data);
				break;
			case ID.role_revive_ntf:
				packet = new role_revive_ntf(data);
				break;
			case ID.role_revive_list_fet_rsp:
				packet = new role_revive_list_fet_rsp(data);
				break;
			case ID.notify_play_begin_rsp:
				packet = new notify_play_begin_rsp(data);
				break;
			case ID.notify_play_end_rsp:
				packet = new notify_play_end_rsp(data);
				break;
			case ID.pickup_loot_rsp:
				packet = new pickup_loot_rsp(data);
				break;
			case ID.notify_npc_next_point_rsp:
				packet = new notify_npc_next_point_rsp(data);
				break;
			case ID.S2C_SKILL_SPELL:
				packet = new S2C_SKILL_SPELL(data);
				break;
			case ID.S2C_UNIT_ATTACK:
				packet = new S2C_UNIT_ATTACK(data);
				break;
			// S2C_UNIT_ATTACK16, and S2C_COMBAT_DAMAGE_NTF4 further down, follow the same
			// numbered-variant pattern as the avatar and attribute messages: separate members,
			// separate classes, separate cases.
			case ID.S2C_UNIT_ATTACK16:
				packet = new S2C_UNIT_ATTACK16(data);
				break;
			case ID.combat_damage_notify_rsp:
				packet = new combat_damage_notify_rsp(data);
				break;
			case ID.combat_op_broken_notify_rsp:
				packet = new combat_op_broken_notify_rsp(data);
				break;
			case ID.combat_unit_info_notify_rsp:
				packet = new combat_unit_info_notify_rsp(data);
				break;
			case ID.S2C_COMBAT_DAMAGE_NTF:
				packet = new S2C_COMBAT_DAMAGE_NTF(data);
				break;
			case ID.S2C_COMBAT_DAMAGE_NTF4:
				packet = new S2C_COMBAT_DAMAGE_NTF4(data);
				break;
			case ID.S2C_COMBAT_FATAL_TRIGGER:
				packet = new S2C_COMBAT_FATAL_TRIGGER(data);
				break;
			case ID.S2C_DAMAGE_INFO:
				packet = new S2C_DAMAGE_INFO(data);
				break;
			// S2C_RPC is constructed like the rest; this factory never looks inside a payload, so
			// no further dispatch on its contents happens here.
			case ID.S2C_RPC:
				packet = new S2C_RPC(data);
				break;
			case ID.S2C_CAMP_CHANGE:
				packet = new S2C_CAMP_CHANGE(data);
				break;
			case ID.S2C_CAMP_TYPE_CHANGE:
				packet = new S2C_CAMP_TYPE_CHANGE(data);
				break;
			case ID.S2C_MESSAGE:
				packet = new S2C_MESSAGE(data);
				break;
			case ID.S2C_MESSAGE_NTF:
				packet = new S2C_MESSAGE_NTF(data);
				break;
			// This is the last explicit case. An ID member added to the enum but given no label
			// here is not a compile error, because C# does not require a switch to cover every
			// enum member; it simply falls to default at run time.
			case ID.S2C_ENERGY_SWITCH:
				packet = new S2C_ENERGY_SWITCH(data);
				break;
			// Catches every ID without a label above, including numeric values cast to ID that no
			// enum member names, since a C# enum variable can hold any value of its underlying
			// type.
			default:
				// Only calls Log.Debug with id as the format argument and carries on: no exception
				// is thrown and packet stays null, so an unimplemented message yields nothing
				// usable unless the caller reacts to the null result.
				Log.Debug("[net] warning: need to impl {0}", id);
				break;
			}

			// Returns the constructed packet, or null when id reached the default branch. A
			// non-null result means only that a case matched, not that the payload was valid,
			// since any validation happens inside the constructor.
			return packet;
		}
	}
}
