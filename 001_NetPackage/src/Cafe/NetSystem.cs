/*
 * Runs the client's single TCP connection, driven entirely by Update. Connect starts an
 * asynchronous IPv4 connect whose callback only sets pending flags, and Update later raises the
 * matching connect, failure or disconnect events. Send never touches the socket: it appends bytes
 * to a send buffer that Update flushes when the socket polls writable. Received bytes go into a
 * receive buffer, and Update turns its parsed packets into game events, at most 60 per call.
 * Update also sends a heartbeat after two seconds without outgoing requests, and steps one stored
 * enumerator every half second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.DB;
using Cafe.NetPacket;

namespace Cafe
{
	public class NetSystem : GameSystem.Singleton<NetSystem>
	{
		/// <summary>
		/// Only one enumerator is stepped at a time. Starting another replaces it rather than
		/// queueing it, and it is disabled once MoveNext returns false.
		/// </summary>
		IEnumerator _coroutineEnumerator = null;
		float _coroutineInterval = 0.5f;
		float _coroutineElapsed = 0f;
		bool _coroutineEnabled = false;

		/// <summary>
		/// Only stores and enables the enumerator; even the first step waits until Update has
		/// accumulated more than half a second. Elapsed time left over from an earlier enumerator
		/// is not reset here.
		/// </summary>
		public void StartLyCoroutine(IEnumerator coroutineEnumerator)
		{
			_coroutineEnumerator = coroutineEnumerator;
			_coroutineEnabled = true;
		}

		/// <summary>
		/// Request sequence meant for StartLyCoroutine: each yield return null ends one step, so
		/// with the half-second interval the requests below go out about half a second apart. With
		/// no current role the enumerator finishes on its first MoveNext without sending anything.
		/// </summary>
		public IEnumerator SendNetPacketEnumerator()
		{
			Model.Role role = RoleSystem.Myself();
			if (role != null)
			{
				Singleton<ShortcutConfig>.Current.SetDefaultValues();
				yield return null;

				//send message
				Singleton<NetSystem>.Current.Send(new get_wl_equip_list_req());
				yield return null;

				var attrs = new List<AttrID>
				{
					AttrID.Level,
					AttrID.Revive,
					AttrID.Energy,
					AttrID.Virtue,
					AttrID.HpMax,
					AttrID.Atk,
					AttrID.Def,
					AttrID.AttackDelta,
					AttrID.Dodge,
					AttrID.Hit,
					AttrID.Critical,
					AttrID.EnergyLevel,
					AttrID.Sex,
					AttrID.HpRegenerate,
					AttrID.Exp,
					AttrID.SkillId,
					AttrID.Gold,
					AttrID.Silver,
					AttrID.Copper,
					AttrID.Medal,
					AttrID.QiMax,
					AttrID.QiAtk,
					AttrID.QiDef,
					AttrID.CritDmg,
					AttrID.ShowFlag,
					AttrID.Camp,
					AttrID.Hp,
					AttrID.Qi,
					AttrID.State,
					AttrID.Hero,
					AttrID.Skin,
					AttrID.Badge,
					AttrID.BagLevel,
				};

				// Pads the list to a multiple of eight because each attribute fetch carries
				// exactly eight ids. With the 33 ids above, 33 % 8 is 1, so delta is 7, and seven
				// AttrID.None fillers bring the count to 40, giving five requests. When the count
				// is already a multiple of eight, delta comes out as 8 and nothing is added.
				int delta = 8 - attrs.Count % 8;
				if (delta != 8)
				{
					for (int i = 0; i < delta; i++)
						attrs.Add(AttrID.None);
				}

				int blocks = attrs.Count / 8;
				for (int i = 0; i < blocks; i++)
				{
					uint[] reqs = new uint[]{ 
							(uint)attrs[i*8], (uint)attrs[i*8+1], (uint)attrs[i*8+2], (uint)attrs[i*8+3], 
							(uint)attrs[i*8+4], (uint)attrs[i*8+5], (uint)attrs[i*8+6], (uint)attrs[i*8+7],
					};
					Net.Send(new C2S_ROLE_ATTR_FET8((uint)role.Id, reqs));
					yield return null;
				}

				// Guild requests go out only when GuildId is non-zero, one per step.
				if (role.GuildId != 0)
				{
					// 角色需要拉取的与guild相关的数据
					Singleton<NetSystem>.Current.Send(new get_guild_info_req());
					yield return null;
					Singleton<NetSystem>.Current.Send(new get_guild_member_list_req());
					yield return null;
					Singleton<NetSystem>.Current.Send(new get_guild_building_req());
					yield return null;
				}
				// These two go out in the same step with no yield between them, and the enumerator
				// ends after them.
				Net.Send(new C2S_TEAM_INFO_FET((uint)role.TeamId));
				Net.Send(new C2S_BADGE_LIST_FET());
			}
		}
		
		
		public static event System.Action<int> OnEventErrorMessage;

		public enum BattleAttrPart : int
		{
			none 		= 0,
			role 		= 1,
			meridian 	= 2,
			equip 		= 3,
			title 		= 4,
			jingqishen 	= 5,
			qixing 		= 6,
			all 		= 7,
		}

		/// <summary>
		/// Size and count limits kept as int enum members, so they must be cast to int to be used
		/// as numbers. Several members share a value, so converting a number back to a member name
		/// is ambiguous.
		/// </summary>
		public enum BufferCapacity : int
		{
			MAX_ACCOUNT_LEN = 64,
			MAX_PASSWORD_LEN = 32,
			MAX_KEY_LEN = 16,
			MAX_ACCOUNT_ROLE_CNT = 5,
			MAX_ROLE_NAME_LEN = 32,
			MAX_BILL_NO_LEN = 64,
			SIGHT_GRID = 2,
			SIGHT_WIDTH = 32,	/*SIGHT_GRID * GRID_WIDTH*/
			GRID_WIDTH = 16,	/*每个格子的长宽(保留给客户端用)*/
			MAX_TITLE_LEN = 32,
			MAX_GUILD_NAME_LEN = 32,
			MAX_GUILD_ANNOUNCE_LEN = 128,
			MAX_GUILD_MANIFESTO_LEN = 128,
			MAX_GUILD_ATTR = 4,
			MAX_GUILD_ATTR_LEVEL = 200,
			MAX_GUILD_DONATE_LIST_ITEM = 3,
			MAX_ROLE_INI_GOODS_CNT = 15,
			MAX_ROLE_INI_EQUIP_CNT = 15,
			MAX_ROLE_INI_QUEST_CNT = 1,
			MAX_ROLE_INI_MAGIC_CNT = 8,
			MAX_ROLE_QUEST_CNT = 100,
			MAX_ROLE_QUEST_BLOB_LEN = 3200,
			MAX_ROLE_DAILY_CNT = 20,
			MAX_ROLE_DAILY_BLOB_LEN = 46,
			MAX_ROLE_GUILD_BLOB_LEN = 16,	// 贡献信息
			MAX_HERO_CNT = 16,	// 武将数量上限
			MAX_HERO_SKIN_CNT = 64,	// 武将皮肤数量上限
			MAX_ROLE_SKIN_BLOB_LEN = 4096,
			MAX_ROLE_BADGE_CNT = 128,
			MAX_ROLE_BADGE_BLOB_LEN = 512,
			MAX_SKILL_CNT = 5,	// 技能数量上限
			MAX_WEAPON_TYPE_CNT = 7,	// 武器种类数
			MAX_ROLE_INIT_SKILL_CNT = 100,	// 初始化技能列表数量
			MAX_ROLE_INIT_FASION_CNT = 2,	// 初始化时装列表数量
			MAX_ROLE_INIT_ITEMS_CNT = 16,	// 初始化物品池数量
			MAX_ROLE_CUSTOM_LEN = 256,	// 头像/个签/备注 长度上限
			MAX_EQUIP_DECOMPOSESE_COUNT = 10,	// 一次分解装备最多数量
			MAX_EQUIP_PART = 15, // 装备状态最大数量
			MAX_EQUIP_ENHANCE_PART = 8, // 能强化的装备部分数量
			MAX_INALY_PART = 6, // 能镶嵌的装备部位数量
			MAX_EQUIP_ATTR_PART = 8, // 装备属性部分数量
			MAX_EQUIP_PART_ENHANCE_LV = 15, // 装备部位强化等级上限	增加1级
			MAX_INLAY_STONE_LEVEL = 9, // 能镶嵌的宝石等级上限	增加1级
			MAX_SINGLE_PART_STONE_CNT = 3, // 单部位宝石孔数量上限
			MAX_STONE_CNT = 18, // 装备宝石孔极限
			MAX_FASHION_COLOR = 15, // 装备染色方案数量上限
			MAX_GOODS_USE_GET_REWARD = 8, // 物品奖励道具列表上限
			MAX_GOODS_SELL_COUNT = 10, // 一次出售物品的数量上限

			MAX_STAGE_REWARD_CNT = 4, // 副本奖励种类数量
			MAX_STAGE_RAIDS_CNT = 10, // 副本扫荡次数上限

			MAX_QUEST_PARAMS = 4,	// 任务需求字段数量上限
			MAX_QUEST_STR_LEN = 256,	// 其他 字符串长度上限
			MAX_CHAT_CONTENT_LEN = 256,	//聊天内容上限
			CHAT_NOTIFY_GATE_CNT = 20,	//聊天通知网关上限
			MAX_MAGIC_CNT = 256,	// 法术书上限
			MAX_ON_MAGIC_CNT = 6,	// 主角能带的法术上限(1武器类+5其他类)
			MAX_NPC_MAGIC_CNT = 6,	// NPC技能上限

			MAX_LOTTERY_CNT = 10,	// 抽取物品上限(十连抽)

			MAX_RANDOM_SHOP_GRID = 12,

			MAX_FRONT_RANK = 50,			// 应用榜排名上限
			MAX_NEAR_RANK = 2,				// 近邻榜排名上下限
			MAX_RANK_CNT = 10,				// 各个排名缓存数量上限

			MAX_ARENA_INFO_CNT = 8,			// 竞技场信息列表
			MAX_MATCHING_CNT = 3,			// 竞技场对阵列表
			MAX_ARENA_CHALLENGE_CD = 600,	// 应战 cd
			MAX_CHALLENGE_LOG = 30,			// 应战记录数
			MAX_CHALLENGE_LOG_DAYS = 30,	// 应战记录天数

			MAX_GOODS_INFO_CNT = 8,			// 物品信息合集 list 数量上限

			MAX_MAIL_GROUP_SEND_CNT = 10,	// 群发 邮件一次上限
			MAX_MAIL_ATTACH_CNT = 5,		// 邮件附件数量上限
			MAX_MAIL_ASSET_CNT = 2,			// 货币种类数量
			MAX_MAIL_TITLE_LEN = 32,		// 邮件标题长度上限
			MAX_MAIL_CONTENT_LEN = 256,		// 邮件正文长度上限
			MAX_MAIL_STACK = 100,			// 邮件附件堆叠
			MAX_MAIL_DB_STACK = 999,		// 邮件数据库堆叠
			MAX_MAIL_WL_CNT = 200,			// 表白墙邮件上限

			MAX_STAGE_DIFF_CNT = 3,
			MAX_TEAMMATE_CNT = 3,	// 队友数量上限

			MAX_STAGE_LOOT_CNT = 4,	// 副本竞拍物品数量上限
			MSG_IS_FIRST = 2,

			MAX_TEAM_ROLE_CNT = 3,	// 每队角色数量上限
			MAX_ROBOT_NAME_LEN = 64,	// 机器人名字长度上限
			MAX_EFFECT_LIST_CNT = 16,	// 效果列表上限
			MAX_MAIN_COPY_CNT = 1000,
			MAX_MULTI_COPY_CNT = 3000,
			MAX_SINGLE_COPY_CNT = 3000,
			MAIN_SCENE_ID_SECTION = 100,
			SINGLE_SCENE_ID_SECTION = 2000,
			MULTI_SCENE_ID_SECTION = 5000,
			STAGE_COMBAT_CHANCE_BUY = 10,
			STAGE_COMBAT_BUY_LIMIT = 5,

			MAX_REVIVE_TYPE = 4,	// 复活类型上限
			REVIVE_FREE_OT_NOY = 2,	// 复活类型
			MAX_COMBAT_LOG_PER_TABLE = 9999,	//每个战斗录像表最大记录数
			MAX_TEXT_LOG_PER_TABLE = 9999,	//每个文本录像表最大记录数
			CONFIG_ATTR = 18,				// 系统配置属性
			MAX_ARENA_LIST = 20,		//竞技场展示用户数量上限
			MAX_DATE_LEN = 64,

			MAX_DOJO_ROLE_CNT = 10,			// 每书院参与角色数量上限
			MAX_DOJO_MATCHING_TIME = 300,	// 书院匹配时间上限 （秒）
			MAX_AFFIRM_TIME = 90,			// 书院匹配后确认时间上限（秒）
			MAX_DOJO_FIGHT_TIME = 300,		// 书院战斗时间上限（秒）

			MAX_ITEM_NAME_LEN = 32,		// 物品名字长度
			MAX_AFFECT_PARAMS_LEN = 5,	// 效果参数长度
			MAX_PROC_NAME_LEN = 32,		// 程序名长度
			MAX_CD_CHANNEL = 4,			// 每个CD组中CD的数量
			MAX_CD_CHANNEL_ALL = 128,	//每个角色上限CD数量
			MAX_CD_FLAG = 4,			// CD 标记数量上限
			MAX_MSG_SYS_LEN = 32,		//聊天系统码长度
			MAX_NTF_GATE_ROLE_CNT = 50,	// 每次通知网关最大角色数
			MAX_ICON_NAME_LEN = 128,	// 图标名长度

			MAX_BAG_SLOTS = 3,	// 背包总格子上限
			MAX_BAG_SLOT_STACK = 3,	// 背包格子堆叠上限
			MAX_POCKET_SLOTS = 1,	// 随身袋总格子上限（目前只有1）
			MAX_POCKET_SLOT_STACK = 1,	// 随身袋格子堆叠上限（目前只有1）
			MAX_PIECE_SLOTS = 4,	//物品碎片容器槽上限
			MAX_SKILL_SLOTS = 3,	//技能书容器上限
			MAX_BACKPACK_SLOTS = 4,	//道具包容器上限

			MAX_LOCATION_PER_PIECE = 2,	//每个碎片出现副本数
			MAX_PIECES_IN_LEVEL = 8,	//副本内碎片上限
			MAX_ITEMS_IN_LEVEL = 20,	//副本内物品上限
			MAX_LEVEL_ROLE_CNT = 6,		//副本内总练玩家数量上限

			MSG_ITEM_CNT_MAP_GET = 8,
			MSG_ITEM_CNT_ACCOUNT_ROLE = 5,
			MSG_ITEM_CNT_ACCOUNT_ROLE_WL = 3,

			MSG_ITEM_CNT_ROLE_BRIEF_GET = 8,

			MSG_ITEM_CNT_SIGHT_SHOW_GET = 4,
			MSG_ITEM_CNT_COMBAT_ATTR_GET = 20,

			MSG_ITEM_CNT_GUILD_GET = 10,

			MSG_ITEM_CNT_GUILD_MEMBER_GET = 8,
			MSG_ITEM_CNT_GUILD_MEMBER_MOD = 2,

			MSG_ITEM_CNT_GUILD_APPLY_GET = 8,
			MSG_ITEM_CNT_GUILD_APPLY_MOD = 4,

			MSG_ITEM_CNT_SWAP_GET = 8,
			MSG_ITEM_CNT_SWAP_MOD = 4,

			MSG_ITEM_CNT_GOODS_GET = 8,
			MSG_ITEM_CNT_GOODS_MOD = 4,

			MSG_ITEM_CNT_EQUIP_GET = 8,
			MSG_ITEM_CNT_EQUIP_MOD = 4,

			MSG_ITEM_CNT_STAGE_GET = 8,
			MSG_ITEM_CNT_STAGE_MOD = 1,

			MSG_ITEM_CNT_QUEST_GET = 8,
			MSG_ITEM_CNT_QUEST_MOD = 4,
			MSG_ITEM_CNT_MALL_GET = 20,
			MSG_ITEM_CNT_TMP_REWARD = 4,

			MSG_ITEM_CNT_FRIEND_GET = 8,
			MSG_ITEM_CNT_FRIEND_MOD = 2,
			MSG_ITEM_CNT_FRIEND_APPLY_GET = 8,
			MSG_ITEM_CNT_FRIEND_APPLY_MOD = 2,
			MSG_ITEM_CNT_ROLE_SEARCH = 20,

			MSG_ITEM_CNT_NPC_GET = 4,

			MSG_ITEM_CNT_MAIL_GET = 8,
			MSG_ITEM_CNT_MAIL_MOD = 4,
			MSG_ITEM_CNT_BUFF_GET = 8,
			MSG_ITEM_CNT_BUFF_MOD = 4,

			MSG_ITEM_CNT_LEVEL_TARGET = 4,	// 本关目标协议用到

			MSG_ITEM_CNT_MAGIC_GET = 8,
			MSG_ITEM_CNT_MAGIC_MOD = 4,

			MSG_ITEM_CNT_ARENA_GET = 8,
			MSG_ITEM_CNT_ARENA_QUEUE = 10,
			MSG_ITEM_ARENA_CLOSING = 5,

			MSG_REWARD_CNT_NTF = 4,

			MSG_ITEM_SHOP_LIMIT_GET = 8,
			MSG_ITEM_SHOP_LIMIT_MOD = 4,

			MSG_CD_CHANNEL_SEND = 10,
			MSG_MAIL_WL_ITEM_CNT = 10,
			MSG_MAIL_WL_DELETE_CNT = 10,
			MSG_MAIL_WL_ATTACH_FET_CNT = 10,

			MSG_DRAG_STATE_CNT = 4,

			MSG_ALLY_TEAM_CNT = 8,

			MSG_DAILY_AWARD_CNT = 8,

			MSG_ITEM_CNT_LEVEL_GET = 8,

			MSG_ITEM_CNT_ITEM_LIST_GET = 8,
			MSG_ITEM_CNT_ITEM_LIST_MOD = 8,

			MSG_ITEM_CNT_MALL_BOX_AWARD = 8,	// 抽奖每次最多的抽奖数量

			MSG_ITEM_CNT_DOODAD = 128,
		}

		// Keepalive payload
		private byte[] _keepAliveOPValues = null;
		/// <summary>
		/// Receives whatever the keep-alive IOControl call writes back; it has the same length as
		/// the input buffer.
		/// </summary>
		private byte[] _keepAliveOPOutValues = null;

		/// <summary>
		/// Seconds of outgoing silence before Update sends a heartbeat; the check uses &gt;, so two
		/// seconds exactly is not enough.
		/// </summary>
		static readonly int LiveInterval = 2;

		/// <summary>
		/// Assigned only in ConnectCallback after a successful connect and nulled whenever the
		/// connection is closed, so null means no usable socket.
		/// </summary>
		Socket _client = null;
		bool _pendingConnect = false;
		/// <summary>
		/// Set by ConnectCallback on the callback thread or by the polling code in Update, and
		/// turned into game events only in the dispatch step of a later Update, so flagged events
		/// reach listeners from Update.
		/// </summary>
		bool _pendingNotifyDiconnectEvent = false;
		bool _pendingNotifyConnectFailedEvent = false;
		bool _pendingNotifyConnected = false;
		ManualResetEvent _timeOutEvent = new ManualResetEvent(false);

		NetBuffer _sndBuffer = new NetBuffer();
		NetBuffer _recBuffer = new NetBuffer();
		/// <summary>
		/// Scratch buffer for one Receive call: at most 1024 bytes are read per Update, and the
		/// rest waits for the next poll.
		/// </summary>
		byte[] _fastBuffer = new byte[1024];
		/// <summary>
		/// Seconds since the last request passed to Send(IRequest); SetLive resets it.
		/// </summary>
		float _liveSeconds = 0f;

		public NetSystem()
		{	// KeepAliveValue
			// Builds the 12-byte structure taken by IOControlCode.KeepAliveValues: three 32-bit
			// fields for on/off, idle time before the first probe, and probe interval, the last
			// two in milliseconds. Keep-alive is therefore switched on with 3000 ms and 1000 ms,
			// written in the machine's byte order by BitConverter.
			_keepAliveOPValues = new byte[4 + 4 * 2];
			_keepAliveOPOutValues = new byte[_keepAliveOPValues.Length];
			BitConverter.GetBytes((uint)1).CopyTo(_keepAliveOPValues, 0);
			BitConverter.GetBytes((uint)3000).CopyTo(_keepAliveOPValues, 4);
			BitConverter.GetBytes((uint)1000).CopyTo(_keepAliveOPValues, 8);
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public override void Uninitialize()
		{
			base.Uninitialize();
		}

		public override void Update(float delta)
		{
			base.Update(delta);

			// heart beat
			if (Connected)
			{
				// Any Send(IRequest) resets the timer, including this heartbeat. So a heartbeat
				// goes out only after more than two seconds without other requests, and only in
				// the World state; while idle, one follows roughly every two seconds.
				if (Client.Current.InState("World") && _liveSeconds > LiveInterval)
				{
					Send(new C2S_HEART_BEAT());
				}
			}
			_liveSeconds += delta;

			if (_coroutineEnabled && null != _coroutineEnumerator)
			{
				_coroutineElapsed += delta;
				if (_coroutineElapsed > _coroutineInterval)
				{
					_coroutineElapsed = 0;
					if (!_coroutineEnumerator.MoveNext())
					{
						_coroutineEnabled = false;
					}
				}
			}

			// dispatch event
			if (_pendingNotifyConnected)
			{
				// Each flag is cleared before its event is raised, so a listener or the callback
				// thread can set it again for a later Update without it being lost.
				_pendingNotifyConnected = false;
				GameEvent.Notify(EventID.NetConnected);
			}
			if (_pendingNotifyConnectFailedEvent)
			{
				_pendingNotifyConnectFailedEvent = false;
				GameEvent.Notify(EventID.NetConnectFailed);
			}
			if (_pendingNotifyDiconnectEvent)
			{
				_pendingNotifyDiconnectEvent = false;
				GameEvent.Notify(EventID.NetDisconnected);
			}

			try
			{
				if (_client != null && _client.Connected)
				{
					// After a socket error the disconnect is only flagged, and the event step
					// above has already run, so NetDisconnected is raised on the next Update. The
					// return also skips packet dispatch for this call.
					if (_client.Poll(0, SelectMode.SelectError) == true)
					{
						_client.Close();
						_client = null;
						_pendingNotifyDiconnectEvent = true;
						return;
					}
					if (_client.Poll(0, SelectMode.SelectRead) == true)
					{
						// A zero-byte read on a readable socket means the peer closed the
						// connection. It is turned into a ConnectionReset exception and handled by
						// the catch below like any other socket failure.
						int length = _client.Receive(_fastBuffer, _fastBuffer.Length, SocketFlags.None);
						if (length > 0)
							_recBuffer.Push(_fastBuffer, 0, length);
						else
							throw new SocketException((int)SocketError.ConnectionReset);
					}
					if (_client.Poll(0, SelectMode.SelectWrite) == true)
					{
						// All queued bytes are passed to one Send call and the buffer is then
						// cleared, so every request queued since the last flush leaves together.
						if (_sndBuffer.Length > 0)
						{
							_client.Send(_sndBuffer.GetBytes());
							_sndBuffer.Clear();
						}
					}
				}
			}
			catch (System.Exception e)
			{
				_client.Close();
				_client = null;
				_pendingNotifyDiconnectEvent = true;
				Log.Error(e.ToString());
			}

			// Caps dispatch at 60 packets per Update. The post-increment test admits packets while
			// the count was below 60, and once it reaches 60 Pick is no longer called, so any
			// further packets stay in the receive buffer for later calls.
			int test_count = 0;
			IPacket packet = _recBuffer.Pick();
			while (packet != null && test_count++ < 60)
			{
				// The listed high-frequency packets skip the debug log line; every other id is
				// logged. All of them are still dispatched below.
				switch (packet.PacketID)
				{
					case NetPacket.ID.S2C_HEART_BEAT:
					case NetPacket.ID.move_rsp:
					case NetPacket.ID.notify_enter_sight_rsp:
					case NetPacket.ID.notify_leave_sight_rsp:
					case NetPacket.ID.notify_sight_id_list_in_rsp:
					case NetPacket.ID.notify_sight_id_list_out_rsp:
					case NetPacket.ID.move_to_halt_rsp:
					case NetPacket.ID.get_npc_info_list_rsp:
						break;
					default:
						Log.Debug("[net] dispatch: ({0}){1}", (int)packet.PacketID, packet.PacketID);
						break;
				}

				GameEvent.Notify(packet.ConvertToEvent());
				packet = test_count < 60 ? _recBuffer.Pick() : null;
			}
		}

		/// <summary>
		/// First closes any existing socket, which raises NetDisconnected at once when there was
		/// one. It then starts an asynchronous connect and returns true immediately; the outcome
		/// arrives later as NetConnected or NetConnectFailed from Update. The server must be an
		/// IPv4 address literal, because IPAddress.Parse does no host-name lookup and throws on a
		/// string it cannot parse.
		/// </summary>
		public bool Connect(string server, int port)
		{
			Disconnect();

			_pendingConnect = true;
			_timeOutEvent.Reset();
			IPAddress ip = IPAddress.Parse(server);
			Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			client.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.KeepAlive, true);
			// socket no wait
			client.LingerState = new LingerOption(false, 0);
			// The new socket travels as the callback state and becomes _client only inside
			// ConnectCallback, so Connected stays false until then.
			client.BeginConnect(new IPEndPoint(ip, port), new AsyncCallback(ConnectCallback), client);
			return true;
		}

		/// <summary>
		/// Unlike disconnects detected in Update, this raises NetDisconnected immediately on the
		/// calling thread. It does nothing when there is no socket.
		/// </summary>
		public void Disconnect()
		{
			if (_client != null)
			{
				_client.Shutdown(SocketShutdown.Both);
				_client.Close();
				_client = null;
				Log.Info("Net disconnected !");
				GameEvent.Notify(EventID.NetDisconnected);
			}
		}

		/// <summary>
		/// Runs on the thread chosen by the asynchronous connect, so it only adopts the socket and
		/// sets flags for Update. EndConnect throws when the connect failed, which lands in the
		/// outer catch and becomes NetConnectFailed.
		/// </summary>
		void ConnectCallback(IAsyncResult ar)
		{
			try
			{
				Socket client = (Socket)ar.AsyncState;
				client.EndConnect(ar);
				if (client.Connected)
				{
					_pendingConnect = false;
					_client = client;
					_pendingNotifyConnected = true;

					bool result;
					result = false;
					try
					{
						// Applies the 3000 ms / 1000 ms keep-alive timing. A platform that rejects
						// this control code throws, and result then routes to the SetSocketOption
						// branch below, which passes the same 12-byte buffer.
						client.IOControl(IOControlCode.KeepAliveValues
							, _keepAliveOPValues
							, _keepAliveOPOutValues);
						result = true;					
					}
					catch (System.NotSupportedException ex)
					{
						result = false;
						Log.Error(ex.ToString());
					}
					catch (System.NotImplementedException ex)
					{
						result = false;
						Log.Error(ex.ToString());
					}
					catch (System.Exception ex)
					{
						result = false;
						Log.Error(ex.ToString());
					}

					if (result)
					{
						client.IOControl(IOControlCode.KeepAliveValues
							, _keepAliveOPValues
							, _keepAliveOPOutValues);
					}
					else
					{
						client.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.KeepAlive, _keepAliveOPValues);
					}
					client.NoDelay = true;
					client.LingerState = new LingerOption(false, 0);

					Log.Info("Socket connect success: {0} ", client.RemoteEndPoint.ToString());
				}
				else
				{
					client.Close();
					_client = null;
					// _pendingConnect tells a failed connect attempt apart from a lost connection,
					// choosing which event Update raises.
					if (_pendingConnect)
					{
						Log.Info("Socket connection failed !");
						_pendingConnect = false;
						_pendingNotifyConnectFailedEvent = true;
					}
					else
					{
						Log.Info("Socket disconnected !");
						_pendingNotifyDiconnectEvent = true;
					}
				}
			}
			catch (Exception e)
			{
				_pendingNotifyConnectFailedEvent = true;
				Log.Info("Exception: {0}", e.Message);
			}
		}

		public bool Connected
		{
			get
			{
				return _client != null ? _client.Connected : false;
			}
		}

		/// <summary>
		/// Only queues the bytes; nothing reaches the socket until Update finds it writable. The
		/// return value is the queued length, not a count of bytes sent.
		/// </summary>
		public int Send(byte[] packet)
		{
			_sndBuffer.Push(packet);
			return packet.Length;
		}

		/// <summary>
		/// Any non-null request counts as activity and postpones the heartbeat. PackId is read
		/// through a RequestStream cast, so any other IRequest type throws InvalidCastException. A
		/// null request queues nothing and returns 0.
		/// </summary>
		public int Send(IRequest packet)
		{
			if (packet != null)
			{
				SetLive();
				NetPacket.ID pack_id = (NetPacket.ID)((RequestStream)packet).PackId;
				switch (pack_id)
				{

				case NetPacket.ID.C2S_HEART_BEAT:
				case NetPacket.ID.move_to_halt_req:
					// No log
					break;
				case NetPacket.ID.move_req:
				default:
					Log.Debug("[net] send: ({0}){1}", (int)pack_id, pack_id);
					break;
				}
				return Send(packet.GetBytes());
			}
			return 0;
		}
		
		/// <summary>
		/// Returns only the top bit of the id: 0x80000005 gives 1, and 5 gives 0.
		/// </summary>
		public uint GetUnitType(uint UnitId)
		{
			return UnitId >> 31;
		}

		/// <summary>
		/// Returns the id unchanged, top bit included, so 0x80000005 stays 0x80000005.
		/// </summary>
		public uint GetInstanceId(uint UnitId)
		{
			return UnitId;
		}

		void SetLive()
		{
			_liveSeconds = 0;
		}
	}
}
