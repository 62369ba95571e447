/*
 * Maps game configuration tables to row classes for the SQLite4Unity3d ORM. Each class names its
 * table through the Table attribute and has one public property per column, which the library
 * fills by matching column names. Every class derives from QueryHelper with itself as the type
 * argument, so whatever helpers that base offers are typed to that row. The classes hold no logic
 * and share no state: rows come from the database into these objects and on to the code that
 * queries them.
 */
using SQLite4Unity3d;
using Cafe.GameEvents;

namespace Cafe.DB
{
    /// <summary>
    /// The table is found by the string in the Table attribute, not by the class name, so renaming
    /// IconTable alone still reads "w_icon", while changing the string points the class at another
    /// table.
    /// </summary>
    [Table("w_icon")]
    public class IconTable : QueryHelper<IconTable>
    {
        /// <summary>
        /// Properties bind to columns by name, so renaming a property here without renaming its
        /// column leaves that value unfilled.
        /// </summary>
        public int id { get; set; }
        public string icon { get; set; }
    }

    /// <summary>
    /// The three parameters stay as text columns, and nothing in this class parses them; any
    /// numeric reading of param_1 to param_3 belongs to the code that consumes a row.
    /// </summary>
    [Table("module")]
    public class module : QueryHelper<module>
    {
        public int id { get; set; }
        public string tag { get; set; }
        public string name { get; set; }
        public int category { get; set; }
        public string param_1 { get; set; }
        public string param_2 { get; set; }
        public string param_3 { get; set; }
    }

    /// <summary>
    /// Each row describes one goods entry: which goods, how many, how often it may be bought, and a
    /// price given as a type plus a value that are meant to be read together.
    /// </summary>
    [Table("w_random_shop_goods")]
    public class ShopGoodsTable : QueryHelper<ShopGoodsTable>
    {
        public int id { get; set; }
        public int goods_id { get; set; }
        /// <summary>
        /// A single int column carries the random count, so whatever range it describes is packed
        /// into one number rather than a min and max pair.
        /// </summary>
        public int goods_cnt { get; set; }			// 随机cnt范围值
        public int max_buy_times { get; set; }			// 最大购买次数
        public int price_type { get; set; }			// 价格类型
        public int price_value { get; set; }			// 价格值
    }

    [Table("s_badge")]
    public class s_badge : QueryHelper<s_badge>
    {
        public int id { get; set; }						// id
        public string tag { get; set; }             // tag
        public string name { get; set; }            // 名称
        public string icon { get; set; }            // 图标
        public string desc { get; set; }            // 描述
    }

    /// <summary>
    /// Hero pictures and models sit in numbered columns (hero1 to hero5, mode1 and mode2) instead
    /// of a list, so supporting one more means adding a property whose name matches a new column.
    /// </summary>
    [Table("s_counter")]
    public class s_counter : QueryHelper<s_counter>
    {
        public int id { get; set; }						// id
        public string tag { get; set; }             // tag
        public string name { get; set; }            // 名称
        public string counter { get; set; }         // 计算器
        /// <summary>
        /// value is the base figure per its comment; money and honor are separate int columns
        /// beside it.
        /// </summary>
        public int value { get; set; }              // 基数值
        public int money { get; set; }              // 仙币
        public int honor { get; set; }              // 威望
        public string icon { get; set; }            // 图标
        public int force1 { get; set; }             // 属性1偏移
        public int force2 { get; set; }             // 属性2偏移
        public int hero1 { get; set; }              // 英雄图1
        public int hero2 { get; set; }              // 英雄图2
        public int hero3 { get; set; }              // 英雄图3
        public int hero4 { get; set; }              // 英雄图4
        public int hero5 { get; set; }              // 英雄图5
        public int mode1 { get; set; }              // 模型1
        public int mode2 { get; set; }              // 模型2
        public string desc { get; set; }            // 描述
    }

    /// <summary>
    /// All columns are uint, so stored values must be non-negative. One row holds a category and at
    /// most eight goods numbers in fixed columns good1 to good8.
    /// </summary>
    [Table("s_mall")]
    public class s_mall : QueryHelper<s_mall>
    {
        public uint id { get; set; }						// id
        public uint cate { get; set; }                      // 种类
        public uint good1 { get; set; }                     //编号1
        public uint good2 { get; set; }                     //编号2
        public uint good3 { get; set; }                     //编号3
        public uint good4 { get; set; }                     //编号4
        public uint good5 { get; set; }                     //编号5
        public uint good6 { get; set; }                     //编号6
        public uint good7 { get; set; }                     //编号7
        public uint good8 { get; set; }                     //编号8
    }


    /// <summary>
    /// The arena award tables each point at the loot table by id, so the reward items are picked
    /// from loot rows rather than listed here.
    /// </summary>
    [Table("w_arena_champion_award")]
    public class w_arena_champion_award : QueryHelper<w_arena_champion_award>
    {
        public uint id { get; set; }
        public uint loot_id { get; set; }			// loot ID。随机从loot表选取物品作为目标奖励
    }

    /// <summary>
    /// A row gives the level band a player must fall within to join, the silver coin cost of
    /// joining and the silver coin award; all are uint, so none can be negative.
    /// </summary>
    [Table("w_arena_join")]
    public class w_arena_join : QueryHelper<w_arena_join>
    {
        public uint id { get; set; }
        public uint level_min { get; set; }				// 参与的等级下限
        public uint level_max { get; set; }				// 参与的等级上限
        public uint coin_join { get; set; }				// 参与消耗的银币
        public uint coin_award { get; set; }			// 奖励银币数量
    }

    /// <summary>
    /// Two loot ids per row, one for the win count reward and one for the win streak reward, both
    /// of which the comments tie to beating a player on a win streak.
    /// </summary>
    [Table("w_arena_rank_award")]
    public class w_arena_rank_award : QueryHelper<w_arena_rank_award>
    {
        public uint id { get; set; }
        public uint loot_id_wincount { get; set; }		// 奖励的物品1，击败连胜玩家后获得奖励 ，loot表ID
        public uint loot_id_winstreak { get; set; }		// 奖励的物品2，击败连胜玩家后获得奖励 ，loot表ID
    }

    [Table("w_arena_wincount_award")]
    public class w_arena_wincount_award : QueryHelper<w_arena_wincount_award>
    {
        public uint id { get; set; }
        public uint loot_id { get; set; }
    }

    [Table("w_arena_winstreak_award")]
    public class w_arena_winstreak_award : QueryHelper<w_arena_winstreak_award>
    {
        public uint id { get; set; }
        public uint loot_id { get; set; }			// loot ID。随机从loot表选取物品作为目标奖励
    }

    /// <summary>
    /// keyname and name are separate from dispname, so a lookup key, an internal name and display
    /// text can each differ; sync is kept as an int.
    /// </summary>
    [Table("w_attr")]
    public class w_attr : QueryHelper<w_attr>
    {
        public uint id { get; set; }						// id
        public string tag { get; set; }					// tag
        public string keyname { get; set; }				// key
        public string name { get; set; }				// 名称
        public string dispname { get; set; }			// 显示
        public string type { get; set; }                // 类型
        public int sync { get; set; }                   // 同步
        public string desc { get; set; }                // 描述
    }

    /// <summary>
    /// Attributes, effects and masks are held as strings, so any structure inside them is parsed by
    /// the reader. The audio_* and sound_* columns come in parallel sets of start, end, loop and
    /// hit, and both sets are mapped.
    /// </summary>
    [Table("w_buff")]
    public class w_buff : QueryHelper<w_buff>
    {
        public uint id { get; set; }						// id
        public string name { get; set; }                // 名称
        public uint category { get; set; }              // 类型
        public uint debuff { get; set; }                // 近战时间
        public string icon { get; set; }                // 图标
        public string attr_1 { get; set; }              // 属性1
        public string attr_2 { get; set; }              // 属性2
        public string attr_3 { get; set; }              // 属性3
        public string attr_4 { get; set; }              // 属性4
        public string affect_1 { get; set; }            // 效果1
        public string affect_2 { get; set; }            // 效果2
        public string affect_3 { get; set; }            // 效果3
        public string affect_4 { get; set; }            // 效果4
        public string effect { get; set; }              // 特效
        public string effect2 { get; set; }             // 副特效
        public string effect3 { get; set; }             // 副特效3
        public uint duration { get; set; }              // 持续时间
        /// <summary>
        /// The check, add and remove masks are text columns; their format is whatever the consuming
        /// code expects.
        /// </summary>
        public string chk_mask { get; set; }            // 检查掩码
        public string add_mask { get; set; }            // 添加掩码
        public string rmv_mask { get; set; }            // 移除防嘛
        public string desc { get; set; }                // 描述
        public string audio_start { get; set; }         // 开始音效
        public string audio_end { get; set; }           // 结束音效
        public string audio_loop { get; set; }          // 循环音效
        public uint audio_interval { get; set; }        // 循环间隔
        public string audio_hit { get; set; }           // 循环hit
        public uint hover_height { get; set; }          // 悬浮高度
        public uint speed { get; set; }                 // 速度
        public string sound_start { get; set; }         // 开始音效
        public string sound_end { get; set; }           // 结束音效
        public string sound_loop { get; set; }          // 循环音效
        public string sound_hit { get; set; }           // 循环hit
    }

    /// <summary>
    /// One reputation column per camp, Camp0 to Camp4; code that indexes camps by number has to
    /// match these five names.
    /// </summary>
    [Table("w_camp")]
    public class w_camp : QueryHelper<w_camp>
    {
        public int id { get; set; }						// id
        public int Camp0 { get; set; }      // 与- 声望
        public int Camp1 { get; set; }      // 与古神 声望
        public int Camp2 { get; set; }      // 与官员 声望
        public int Camp3 { get; set; }      // 与商会 声望
        public int Camp4 { get; set; }      // 与民间 声望
    }

    /// <summary>
    /// A row maps a reputation range from min_val to max_val onto an HSB color. For example, h_val
    /// 120, s_val 100, b_val 100 is a fully saturated, full-brightness green, and an engine color
    /// API that takes 0–1 inputs would need 120/360 and 100/100.
    /// </summary>
    [Table("w_camp_color")]
    public class w_camp_color : QueryHelper<w_camp_color>
    {
        public int id { get; set; }						// id
        public string tag { get; set; }     // tag
        public string name { get; set; }        // 名称
        public int min_val { get; set; }        // 声望下限
        public int max_val { get; set; }        // 声望上限
        public int h_val { get; set; }      // H(0-360)
        public int s_val { get; set; }      // S(0-100)
        public int b_val { get; set; }      // B(0-100)
    }

    /// <summary>
    /// LastTime holds the duration per its comment, and refer holds a reference value; both are
    /// int.
    /// </summary>
    [Table("w_cd")]
    public class w_cd : QueryHelper<w_cd>
    {
        public int id { get; set; }						// id
        public string tag { get; set; }                     // tag
        public int LastTime { get; set; }                   // 持续时间
        public int refer { get; set; }                      // 参照
    }

    [Table("w_censored_word")]
    public class w_censored_word : QueryHelper<w_censored_word>
    {
        public int id { get; set; }						// ID
        public string name { get; set; }			// 文本
    }

    /// <summary>
    /// Entry is bounded by lv_min and lv_max and needs need_role_cnt roles. open_time is free text,
    /// while duration and round_time are whole seconds, so 600 means ten minutes.
    /// </summary>
    [Table("w_dojo")]
    public class w_dojo : QueryHelper<w_dojo>
    {
        public uint id { get; set; }						// ID
        public string tag { get; set; }        // tag
        public string name { get; set; }        // 副本名称
        public int level_id { get; set; }       // 对应副本地图id
        public uint lv_min { get; set; }        // 等级下限
        public uint lv_max { get; set; }        // 等级上限
        public uint need_role_cnt { get; set; }     // 所需角色数
        public string open_time { get; set; }       // 开放时段
        public int duration { get; set; }       // 活动时长（秒）
        public int round_time { get; set; }       // 1轮时长（秒）
        public string desc { get; set; }        // 描述
    }

    /// <summary>
    /// An award row is tied to a dojo id and a rank. Its items column is one string, so several
    /// items have to be encoded in that text.
    /// </summary>
    [Table("w_dojo_award")]
    public class w_dojo_award : QueryHelper<w_dojo_award>
    {
        public int id { get; set; }						// ID
        public string tag { get; set; }     // tag
        public int dojo { get; set; }       // 道场id
        public int rank { get; set; }       // 排名
        public int medal { get; set; }      // 功勋
        public string items { get; set; }       // 物品
    }

    /// <summary>
    /// Cultivation attack and defence (qi_atk, qi_def) are signed int, while physical atk and def
    /// are uint, so only the qi values can hold negatives.
    /// </summary>
    [Table("w_equip")]
    public class w_equip : QueryHelper<w_equip>
    {
        public uint id { get; set; }						// id
        public string name { get; set; }                    // 名称
        public uint equip_slot { get; set; }                // 装备部位
        public uint category { get; set; }                  // 类型
        public uint quality { get; set; }                   // 品质
        public string icon { get; set; }                    // 图标
        public string model { get; set; }                   // 模型编号
        public int need_sex { get; set; }                   // 性别
        public uint need_energy_level { get; set; }         // 真气需求
        public uint expiration { get; set; }                // 有效期
        public int qi_atk { get; set; }                     // 修真攻击强度
        public int qi_def { get; set; }                     // 修真防御强度
        public uint atk { get; set; }                       // 物理攻击强度
        public uint def { get; set; }                       // 物理防御强度
        public uint decompose_id { get; set; }              // 分解ID
        public uint equipset { get; set; }                  // 装备套装
        public string desc { get; set; }                    // 描述
    }

    /// <summary>
    /// The comments describe a base success rate plus a per-stone bonus up to a stone limit. With
    /// success_rate 50, lucky_add_rate 10 and max_lucky_stone_cnt 3, adding per stone reaches 50 +
    /// 3 × 10 = 80.
    /// </summary>
    [Table("w_equip_enhance")]
    public class w_equip_enhance : QueryHelper<w_equip_enhance>
    {
        public uint id { get; set; }						// id
        public int enhance_quality { get; set; }	        // 物品品质，对应w_equip_enhance_attr
        public int success_rate { get; set; }		        // 基本成功率
        public int lucky_add_rate { get; set; }		        // 1个福星石增加的成功率
        public int lucky_stone_id { get; set; }	            // 福星石ID
        public int max_lucky_stone_cnt { get; set; }        // 最多可以放的福星石数量
        public int cost_gold { get; set; }			        // 铜钱消耗
        public int cost_goods_id_1 { get; set; }            // 消耗道具1
        public int cost_goods_cnt_1 { get; set; }           // 消耗道具1 数量
        /// <summary>
        /// fail_type 1 keeps the level on failure and 2 lowers it. The five
        /// fail_back_lv/fail_back_odds pairs give how many levels are lost and the odds of each
        /// outcome.
        /// </summary>
        public int fail_type { get; set; }			        // 炼化失败惩罚类型:1等级不变 2降低等级
        public int fail_back_lv_1 { get; set; }             // 惩罚1 级数
        public int fail_back_odds_1 { get; set; }           // 惩罚几率1
        public int fail_back_lv_2 { get; set; }             // 惩罚2 级数
        public int fail_back_odds_2 { get; set; }           // 惩罚几率2
        public int fail_back_lv_3 { get; set; }             // 惩罚3 级数
        public int fail_back_odds_3 { get; set; }           // 惩罚几率3
        public int fail_back_lv_4 { get; set; }             // 惩罚4 级数
        public int fail_back_odds_4 { get; set; }           // 惩罚几率4
        public int fail_back_lv_5 { get; set; }             // 惩罚5 级数
        public int fail_back_odds_5 { get; set; }           // 惩罚几率5
    }

    /// <summary>
    /// Rows are identified by enhance level and equipment part together, and enhance_quality in
    /// w_equip_enhance points here per its comment.
    /// </summary>
    [Table("w_equip_enhance_attr")]
    public class w_equip_enhance_attr : QueryHelper<w_equip_enhance_attr>
    {
        public uint id { get; set; }					// id
        public int enhance_lv { get; set; }		        // 强化等级
        public int equip_part { get; set; }		        // 装备部位
        /// <summary>
        /// Both rates are in parts per ten thousand, so 1500 stands for 15%.
        /// </summary>
        public int Damage_rate { get; set; }            // 伤害系数 (‱)
        public int Armor_rate { get; set; }		        // 减伤系数 (‱)
        public int awaken_attr_type { get; set; }       // 觉醒属性
        public int awaken_attr_value { get; set; }      // 属性值
    }

    /// <summary>
    /// One uint requirement column per equipment slot. The three buff descriptions are text only
    /// and carry no attribute values here.
    /// </summary>
    [Table("w_equip_set")]
    public class w_equip_set : QueryHelper<w_equip_set>
    {
        public uint id { get; set; }						// id
        public string name { get; set; }                    // 名称
        public string buff_desc_1 { get; set; }             // 描述_1
        public string buff_desc_2 { get; set; }             // 描述_2
        public string buff_desc_3 { get; set; }             // 描述_3
        public uint head_slot { get; set; }                 // 头盔需求
        public uint body_slot { get; set; }                 // 铠甲需求
        public uint arm_slot { get; set; }                  // 护肩需求
        public uint leg_slot { get; set; }                  // 护腿需求
        public uint accessory_slot { get; set; }            // 首饰需求
        public uint fist_slot { get; set; }                 // 拳需求
        public uint sword_slot { get; set; }                // 剑需求
        public uint blade_slot { get; set; }                // 刀需求
        public uint spear_slot { get; set; }                // 枪需求
        public uint axe_slot { get; set; }                  // 斧需求
        public uint bow_slot { get; set; }                  // 弓需求
        public uint sling_slot { get; set; }                // 弹弓需求
    }

    [Table("w_equip_slot")]
    public class w_equip_slot : QueryHelper<w_equip_slot>
    {
        public int id { get; set; }         // id
        public string keyname { get; set; }         // KEY
        public string name { get; set; }        // 名称
    }

    /// <summary>
    /// Each row holds an initial value and a growth value instead of a precomputed total.
    /// </summary>
    [Table("w_exp")]
    public class w_exp : QueryHelper<w_exp>
    {
        public uint id { get; set; }						// id
        public uint initial { get; set; }           // 初始值
        public uint grow { get; set; }          // 增长值
    }

    [Table("w_first_name")]
    public class w_first_name : QueryHelper<w_first_name>
    {
        public int id { get; set; }						// id
        public string name { get; set; }	// 姓氏
    }

    /// <summary>
    /// Up to three materials, each an id plus a count, plus a copper cost.
    /// </summary>
    [Table("w_goods_compose")]
    public class w_goods_compose : QueryHelper<w_goods_compose>
    {
        public int id { get; set; }						// 合成配方ID
        public string tag { get; set; }         // Tag
        public string name { get; set; }        // 名称
        public int material_cnt1 { get; set; }      // 材料数1
        public int material_id2 { get; set; }       // 材料id2
        public int material_cnt2 { get; set; }      // 材料数2
        public int material_id3 { get; set; }       // 材料id3
        public int material_cnt3 { get; set; }      // 材料数3
        public int copper { get; set; }     // 所需铜钱
        public int category { get; set; }       // 类别
        /// <summary>
        /// material_id1 is declared after the other material columns; mapping is by column name, so
        /// declaration order does not matter.
        /// </summary>
        public int material_id1 { get; set; }       // 材料ID1
        public int filter { get; set; }     // 配方过滤
        public int quality { get; set; }        // 目标物品品质
    }
}
