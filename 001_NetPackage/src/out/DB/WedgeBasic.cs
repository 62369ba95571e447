/*
 * Declares the row types for a set of static game-configuration tables that are read through
 * SQLite4Unity3d. Each class carries a Table attribute naming its SQLite table. Each public
 * read-write auto-property stands for one column of the same name, so the library can create
 * instances and fill them from query results. Every class inherits QueryHelper with itself as the
 * type argument. The classes hold no logic and share no state, and values are loaded exactly as
 * stored, with no checks on range, format or presence.
 */
using SQLite4Unity3d;

/// <summary>
/// 数据表类型
/// </summary>
namespace Cafe.DB
{
    #region 
    /// <summary>
    /// 材料表
    /// </summary>
    [Table("w_goods_material")]
    public class w_goods_material : QueryHelper<w_goods_material>
    {
        /// <summary>
        /// 静态数据ID
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
	    public string name { get; set; }
        /// <summary>
        /// 材料分类
        /// </summary>
	    public uint category { get; set; }
        /// <summary>
        /// 品质(对应祥瑞系统msg_category)
        /// </summary>
	    public uint quality { get; set; }
        /// <summary>
        /// 材料图标ID
        /// </summary>
	    public string icon { get; set; }
        /// <summary>
        /// 需求等级
        /// </summary>
	    public uint need_energy_level { get; set; }
        /// <summary>
        /// 材料售价
        /// </summary>
	    public uint sell_price { get; set; }
        /// <summary>
        /// 贵重(echo)
        /// </summary>
	    public uint valuable { get; set; }
        /// <summary>
        /// 排序优先级
        /// </summary>
	    public uint sort_seq { get; set; }
        /// <summary>
        /// 脚本对象ID
        /// </summary>
	    public uint script_id { get; set; }
        /// <summary>
        /// 性否显示按钮
        /// </summary>
	    public uint button_show { get; set; }
        /// <summary>
        /// tag-id键值
        /// </summary>
	    public string tag_id { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
	    public string desc { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
	    public uint expiration { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 道具表
    /// </summary>
    [Table("w_goods_prop")]
    public class w_goods_prop : QueryHelper<w_goods_prop>
    {
        /// <summary>
        /// 静态数据ID
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 道具名称
        /// </summary>
	    public string name { get; set; }
        /// <summary>
        /// 道具分类
        /// </summary>
	    public uint category { get; set; }
        /// <summary>
        /// 品质(对应祥瑞系统msg_category)
        /// </summary>
	    public uint quality { get; set; }
        /// <summary>
        /// 道具图标ID
        /// </summary>
	    public string icon { get; set; }
        /// <summary>
        /// 需求等级
        /// </summary>
	    public uint need_energy_level { get; set; }
        /// <summary>
        /// 道具售价
        /// </summary>
	    public uint sell_price { get; set; }
        /// <summary>
        /// 贵重(echo)
        /// </summary>
	    public uint valuable { get; set; }
        /// <summary>
        /// 排序优先级
        /// </summary>
	    public uint sort_seq { get; set; }
        /// <summary>
        /// 脚本ID
        /// </summary>
	    public uint script_id { get; set; }
        /// <summary>
        /// 性否显示按钮
        /// </summary>
	    public uint button_show { get; set; }
        /// <summary>
        /// 快捷使用
        /// </summary>
	    public int quick_use { get; set; }
        /// <summary>
        /// tag-id键值
        /// </summary>
	    public string tag_id { get; set; }
        /// <summary>
        /// 功能类别
        /// </summary>
	    public uint func_type { get; set; }
        /// <summary>
        /// 参数1
        /// </summary>
	    public uint param_1 { get; set; }
        /// <summary>
        /// 参数2
        /// </summary>
	    public uint param_2 { get; set; }
        /// <summary>
        /// 参数3
        /// </summary>
	    public uint param_3 { get; set; }
        /// <summary>
        /// 参数4
        /// </summary>
	    public uint param_4 { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
	    public string desc { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
	    public uint expiration { get; set; }
        /// <summary>
        /// 消耗类型
        /// </summary>
	    public string cd_channel { get; set; }
        /// <summary>
        /// 消耗值
        /// </summary>
	    public int cd { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 新手引导
    /// </summary>
    [Table("w_guide")]
    public class w_guide : QueryHelper<w_guide>
    {
	    /// <summary>
	    /// The key is a signed int, while the goods, guild and level tables use uint ids, so
	    /// comparing a guide id with any of those ids needs an explicit cast.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    /// <summary>
	    /// Held as a plain int. Nothing here checks that the value equals the id of an existing
	    /// row, so code that looks rows up by it must handle a value with no matching row.
	    /// </summary>
	    public int next_id { get; set; }
	    public int ui { get; set; }
	    /// <summary>
	    /// ui, force and mask are plain ints with no range set here. This class gives no meaning to
	    /// any particular value, so callers decide what each number selects.
	    /// </summary>
	    public int force { get; set; }
	    public int mask { get; set; }
	    /// <summary>
	    /// anchor, target_1 and target_2 are kept as raw text. The class neither splits nor
	    /// validates them, and like every string column here they read as null when the stored
	    /// column is NULL.
	    /// </summary>
	    public string anchor { get; set; }
	    public int operation { get; set; }
	    public int action { get; set; }
	    public string target_1 { get; set; }
	    public string target_2 { get; set; }
	    public int skip { get; set; }
	    /// <summary>
	    /// cate is an int in this table but a string in w_quest_dialog, so the two columns cannot
	    /// be compared directly despite sharing a name.
	    /// </summary>
	    public int cate { get; set; }
	    /// <summary>
	    /// dialogs is one raw text column. Any list or sequence it may hold stays unsplit until a
	    /// caller breaks it apart.
	    /// </summary>
	    public string dialogs { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 帮派表
    /// </summary>
    [Table("w_guild")]
    public class w_guild : QueryHelper<w_guild>
    {
        /// <summary>
        /// 帮派等级ID
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 帮派人数上限
        /// </summary>
	    public uint member_max { get; set; }
        /// <summary>
        /// 帮派繁荣度上限
        /// </summary>
	    public uint honer_max { get; set; }
        /// <summary>
        /// 帮派资金上限
        /// </summary>
	    public uint money_max { get; set; }
        /// <summary>
        /// 升级条件——繁荣度
        /// </summary>
	    public uint need_honor { get; set; }
        /// <summary>
        /// 升级消耗——资金
        /// </summary>
	    public uint need_money { get; set; }
        /// <summary>
        /// 帮派可放置石材贴图ID
        /// </summary>
	    public string stone_icon { get; set; }
        /// <summary>
        /// 帮派可放置石材模型ID
        /// </summary>
	    public string stone_model { get; set; }
        /// <summary>
        /// 帮派石材存在时长（秒）
        /// </summary>
	    public uint stone_duration { get; set; }
        /// <summary>
        /// 基础每日繁荣消耗
        /// </summary>
	    public uint daily_consume { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 帮派光环配置
    /// </summary>
    [Table("w_guild_aura")]
    public class w_guild_aura : QueryHelper<w_guild_aura>
    {
	    /// <summary>
	    /// Every column of this table except tag is a signed int, so negative values stored in the
	    /// database arrive unchanged rather than being rejected.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public int level { get; set; }
	    /// <summary>
	    /// attr_type and attr_value are separate columns. Nothing in the class pairs them beyond
	    /// their sitting on the same row, so editing one in the table does not adjust the other.
	    /// </summary>
	    public int attr_type { get; set; }
	    public int attr_value { get; set; }
	    public int need_building_level { get; set; }
	    public int need_shengwang { get; set; }
	    /// <summary>
	    /// need_money is an int here but a uint in w_guild. Adding or comparing the two needs a
	    /// conversion, and a negative value here has no uint counterpart.
	    /// </summary>
	    public int need_money { get; set; }
	    /// <summary>
	    /// The property name decides the column name, so this property reads the column called
	    /// index. Renaming the property would stop that column from being loaded.
	    /// </summary>
	    public int index { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 帮派操作权限表
    /// </summary>
    [Table("w_guild_auth")]
    public class w_guild_auth : QueryHelper<w_guild_auth>
    {
        /// <summary>
        /// 身份编号
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 入会申请处理
        /// </summary>
	    public uint applylist { get; set; }
        /// <summary>
        /// 提拔成员
        /// </summary>
	    public uint promote { get; set; }
        /// <summary>
        /// 开除成员
        /// </summary>
	    public uint kick { get; set; }
        /// <summary>
        /// 驱逐成员
        /// </summary>
	    public uint demote { get; set; }
        /// <summary>
        /// 编辑帮派描述
        /// </summary>
	    public uint desc { get; set; }
        /// <summary>
        /// 脱离帮派
        /// </summary>
	    public uint leave { get; set; }
        /// <summary>
        /// 移交帮主
        /// </summary>
	    public int transfer { get; set; }
        /// <summary>
        /// 配置注释
        /// </summary>
	    public string name { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 帮派建筑
    /// </summary>
    [Table("w_guild_building")]
    public class w_guild_building : QueryHelper<w_guild_building>
    {
        /// <summary>
        /// 配置ID
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 建筑名称
        /// </summary>
	    public string name { get; set; }
        /// <summary>
        /// 名称描述
        /// </summary>
	    public string desc { get; set; }
        /// <summary>
        /// 建筑类型
        /// </summary>
	    public uint type { get; set; }
        /// <summary>
        /// 建筑等级上限
        /// </summary>
	    public uint level { get; set; }
        /// <summary>
        /// 建筑升级需求帮派等级
        /// </summary>
	    public uint up_need_guild_level { get; set; }
        /// <summary>
        /// 建筑升级需求繁荣
        /// </summary>
	    public uint up_need_honer { get; set; }
        /// <summary>
        /// 建筑升级需求金钱
        /// </summary>
	    public uint up_need_money { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 帮派建筑类型
    /// </summary>
    [Table("w_guild_building_type")]
    public class w_guild_building_type : QueryHelper<w_guild_building_type>
    {
	    /// <summary>
	    /// id is a uint, the same type as the type column of w_guild_building, so the two compare
	    /// without a cast.
	    /// </summary>
	    public uint id { get; set; }
	    /// <summary>
	    /// keyname is held as free text. Nothing here enforces uniqueness, so two rows may carry
	    /// the same keyname.
	    /// </summary>
	    public string keyname { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    public string icon { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// Maps this class to the w_guild_zhangu_level table. Its rows hold an int id, a tag string and
    /// four int columns, lv_max_1 to lv_max_4.
    /// </summary>
    [Table("w_guild_zhangu_level")]
    public class w_guild_zhangu_level : QueryHelper<w_guild_zhangu_level>
    {
	    public int id { get; set; }
	    public string tag { get; set; }
	    /// <summary>
	    /// The four values sit in fixed, numbered properties rather than a collection. Code that
	    /// picks one by number must branch over the four names, and a fifth value would need a new
	    /// property and column.
	    /// </summary>
	    public int lv_max_1 { get; set; }
	    public int lv_max_2 { get; set; }
	    public int lv_max_3 { get; set; }
	    public int lv_max_4 { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 英雄
    /// </summary>
    [Table("w_hero")]
    public class w_hero : QueryHelper<w_hero>
    {
	    /// <summary>
	    /// A signed int key, matching the int hero column of w_hero_skin, so the two compare
	    /// without conversion.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string keyname { get; set; }
	    /// <summary>
	    /// skin and skill each hold a single int. A row here can name only one value for each, with
	    /// no list form.
	    /// </summary>
	    public int skin { get; set; }
	    public int skill { get; set; }
	    public string desc { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 英雄皮肤
    /// </summary>
    [Table("w_hero_skin")]
    public class w_hero_skin : QueryHelper<w_hero_skin>
    {
	    /// <summary>
	    /// Every numeric column of this table is a signed int, and the remaining columns are raw
	    /// strings.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public int hero { get; set; }
	    public string icon { get; set; }
	    public string model { get; set; }
	    public string anime { get; set; }
	    /// <summary>
	    /// quality is an int here but a uint in the goods tables and in w_item_color.id, so
	    /// matching it against those needs a cast.
	    /// </summary>
	    public int quality { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 道具分类
    /// </summary>
    [Table("w_item_category")]
    public class w_item_category : QueryHelper<w_item_category>
    {
	    /// <summary>
	    /// The id is an int, while the category columns of w_goods_material and w_goods_prop are
	    /// uint, so lookups between them need a conversion.
	    /// </summary>
	    public int id { get; set; }
	    public string keyname { get; set; }
	    public string name { get; set; }
	    public string tag { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 品质
    /// </summary>
    [Table("w_item_color")]
    public class w_item_color : QueryHelper<w_item_color>
    {
	    /// <summary>
	    /// The id is a uint, the same type as the quality columns of the goods tables, so those
	    /// values compare directly.
	    /// </summary>
	    public uint id { get; set; }
	    public string keyname { get; set; }
	    public string name { get; set; }
	    public string tag { get; set; }
	    public string icon { get; set; }
	    public string effect { get; set; }
	    /// <summary>
	    /// rgb is stored as text and is not parsed here. Turning it into a color value is left to
	    /// the caller.
	    /// </summary>
	    public string rgb { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 姓
    /// </summary>
    [Table("w_last_name")]
    public class w_last_name : QueryHelper<w_last_name>
    {
	    /// <summary>
	    /// A two-column table of an int id and a name string. Nothing here limits name length or
	    /// forbids duplicate names.
	    /// </summary>
	    public int id { get; set; }
	    public string name { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 游戏场景数据 - 
    /// </summary>
    [Table("w_level")]
    public class w_level : QueryHelper<w_level>
    {
        /// <summary>
        /// 静态数据ID
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 副本名称
        /// </summary>
	    public string name { get; set; }
        /// <summary>
        /// 场景类型
        /// </summary>
	    public uint type { get; set; }
        /// <summary>
        /// 场景ID
        /// </summary>
	    public uint scene_id { get; set; }
        /// <summary>
        /// 出生点自动掉落座标X
        /// </summary>
	    public int birth_x { get; set; }
        /// <summary>
        /// 出生点自动掉落座标Y
        /// </summary>
	    public int birth_y { get; set; }
        /// <summary>
        /// 关卡NPC配置
        /// </summary>
	    public string npc_cfg { get; set; }
        /// <summary>
        /// 目标物配置
        /// </summary>
	    public string target_cfg { get; set; }
        /// <summary>
        /// 开放时间
        /// </summary>
	    public string open_time { get; set; }
        /// <summary>
        /// 存活时间
        /// </summary>
	    public uint life_time { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
	    public string desc { get; set; }
        /// <summary>
        /// 复活点：多个复活点ID;分割
        /// </summary>
	    public string revive_ids { get; set; }
        /// <summary>
        /// 1级
        /// </summary>
	    public string level_target_1 { get; set; }
        /// <summary>
        /// 2级
        /// </summary>
	    public string level_target_2 { get; set; }
        /// <summary>
        /// 3级
        /// </summary>
	    public string level_target_3 { get; set; }
        /// <summary>
        /// 4级
        /// </summary>
	    public string level_target_4 { get; set; }
        /// <summary>
        /// 玩家出生点ID
        /// </summary>
	    public string birth_point { get; set; }
        /// <summary>
        /// 传送点
        /// </summary>
	    public string jump_point { get; set; }
        /// <summary>
        /// 复活点ID
        /// </summary>
	    public string revive_point { get; set; }
        /// <summary>
        /// 摄像机旋转
        /// </summary>
	    public int camera_rot { get; set; }
        /// <summary>
        /// 摄像机高度
        /// </summary>
	    public int camera_height { get; set; }
        /// <summary>
        /// 摄像机距离
        /// </summary>
	    public int camera_length { get; set; }
        /// <summary>
        /// 场景BGM集合
        /// </summary>
	    public string bgms { get; set; }
        /// <summary>
        /// 场景BGM播放(循环：1，一次：0)
        /// </summary>
	    public uint bgm_play { get; set; }
        /// <summary>
        /// 死亡自动拉动活人退出副本时间：0表示不死亡不退到关卡出口；999~1:表示关卡出口引导时间；-1:秒表示关卡倒计时结束时间
        /// </summary>
	    public int drag_dead { get; set; }
        /// <summary>
        /// 副本内容播放小动画
        /// </summary>
	    public uint plot { get; set; }
        /// <summary>
        /// 放灵石
        /// </summary>
	    public int place_stone { get; set; }
        /// <summary>
        /// 玩家等级
        /// </summary>
	    public int character_level { get; set; }
        /// <summary>
        /// 加载画面类型
        /// </summary>
	    public int loading_cate { get; set; }
        /// <summary>
        /// 概率|图片名然后';'分割多组1，2，3：剪切，雪，雨，阳光（场景根据配置不同的比例概率加载不同的天气，例如阳光|1；剪切|1）
        /// </summary>
	    public string weather { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 游戏场景数据- 副本类型，王城？绝境天道等
    /// </summary>
    [Table("w_level_type")]
    public class w_level_type : QueryHelper<w_level_type>
    {
	    /// <summary>
	    /// The id is an int while w_level.type is a uint, so comparing the two needs a cast.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string keyname { get; set; }
	    /// <summary>
	    /// duration, badgenum and need_gold are signed ints with no unit or range given by this
	    /// class.
	    /// </summary>
	    public int duration { get; set; }
	    public int badgenum { get; set; }
	    public int need_gold { get; set; }
	    public string desc { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// Maps this class to w_loot. Besides id, tag, name and desc, each row has random_cnt and 50
    /// numbered slots, each made of three uint columns: id_n, cnt_n and rate_n.
    /// </summary>
    [Table("w_loot")]
    public class w_loot : QueryHelper<w_loot>
    {
	    /// <summary>
	    /// The id is an int, while w_npc.drop_id is a uint, so matching the two needs a cast.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    /// <summary>
	    /// random_cnt is a uint stored independently of the slots. The class does not tie it to how
	    /// many slots are filled.
	    /// </summary>
	    public uint random_cnt { get; set; }
	    /// <summary>
	    /// Slot 1. Slot n is always spread over id_n, cnt_n and rate_n, so slot 3 is id_3, cnt_3
	    /// and rate_3. Because each slot is a separate property, code walking the slots must name
	    /// each one or use reflection.
	    /// </summary>
	    public uint id_1 { get; set; }
	    public uint cnt_1 { get; set; }
	    /// <summary>
	    /// Rates are independent uints. Nothing here checks that they add up to any total or that a
	    /// zero id has a zero rate.
	    /// </summary>
	    public uint rate_1 { get; set; }
	    public uint id_2 { get; set; }
	    public uint cnt_2 { get; set; }
	    public uint rate_2 { get; set; }
	    public uint id_3 { get; set; }
	    public uint cnt_3 { get; set; }
	    public uint rate_3 { get; set; }
	    public uint id_4 { get; set; }
	    public uint cnt_4 { get; set; }
	    public uint rate_4 { get; set; }
	    public uint id_5 { get; set; }
	    public uint cnt_5 { get; set; }
	    public uint rate_5 { get; set; }
	    public uint id_6 { get; set; }
	    public uint cnt_6 { get; set; }
	    public uint rate_6 { get; set; }
	    public uint id_7 { get; set; }
	    public uint cnt_7 { get; set; }
	    public uint rate_7 { get; set; }
	    public uint id_8 { get; set; }
	    public uint cnt_8 { get; set; }
	    public uint rate_8 { get; set; }
	    public uint id_9 { get; set; }
	    public uint cnt_9 { get; set; }
	    public uint rate_9 { get; set; }
	    public uint id_10 { get; set; }
	    public uint cnt_10 { get; set; }
	    public uint rate_10 { get; set; }
	    public uint id_11 { get; set; }
	    public uint cnt_11 { get; set; }
	    public uint rate_11 { get; set; }
	    public uint id_12 { get; set; }
	    public uint cnt_12 { get; set; }
	    public uint rate_12 { get; set; }
	    public uint id_13 { get; set; }
	    public uint cnt_13 { get; set; }
	    public uint rate_13 { get; set; }
	    public uint id_14 { get; set; }
	    public uint cnt_14 { get; set; }
	    public uint rate_14 { get; set; }
	    public uint id_15 { get; set; }
	    public uint cnt_15 { get; set; }
	    public uint rate_15 { get; set; }
	    public uint id_16 { get; set; }
	    public uint cnt_16 { get; set; }
	    public uint rate_16 { get; set; }
	    public uint id_17 { get; set; }
	    public uint cnt_17 { get; set; }
	    public uint rate_17 { get; set; }
	    public uint id_18 { get; set; }
	    public uint cnt_18 { get; set; }
	    public uint rate_18 { get; set; }
	    public uint id_19 { get; set; }
	    public uint cnt_19 { get; set; }
	    public uint rate_19 { get; set; }
	    public uint id_20 { get; set; }
	    public uint cnt_20 { get; set; }
	    public uint rate_20 { get; set; }
	    public uint id_21 { get; set; }
	    public uint cnt_21 { get; set; }
	    public uint rate_21 { get; set; }
	    public uint id_22 { get; set; }
	    public uint cnt_22 { get; set; }
	    public uint rate_22 { get; set; }
	    public uint id_23 { get; set; }
	    public uint cnt_23 { get; set; }
	    public uint rate_23 { get; set; }
	    public uint id_24 { get; set; }
	    public uint cnt_24 { get; set; }
	    public uint rate_24 { get; set; }
	    public uint id_25 { get; set; }
	    public uint cnt_25 { get; set; }
	    public uint rate_25 { get; set; }
	    public uint id_26 { get; set; }
	    public uint cnt_26 { get; set; }
	    public uint rate_26 { get; set; }
	    public uint id_27 { get; set; }
	    public uint cnt_27 { get; set; }
	    public uint rate_27 { get; set; }
	    public uint id_28 { get; set; }
	    public uint cnt_28 { get; set; }
	    public uint rate_28 { get; set; }
	    public uint id_29 { get; set; }
	    public uint cnt_29 { get; set; }
	    public uint rate_29 { get; set; }
	    public uint id_30 { get; set; }
	    public uint cnt_30 { get; set; }
	    public uint rate_30 { get; set; }
	    public uint id_31 { get; set; }
	    public uint cnt_31 { get; set; }
	    public uint rate_31 { get; set; }
	    public uint id_32 { get; set; }
	    public uint cnt_32 { get; set; }
	    public uint rate_32 { get; set; }
	    public uint id_33 { get; set; }
	    public uint cnt_33 { get; set; }
	    public uint rate_33 { get; set; }
	    public uint id_34 { get; set; }
	    public uint cnt_34 { get; set; }
	    public uint rate_34 { get; set; }
	    public uint id_35 { get; set; }
	    public uint cnt_35 { get; set; }
	    public uint rate_35 { get; set; }
	    public uint id_36 { get; set; }
	    public uint cnt_36 { get; set; }
	    public uint rate_36 { get; set; }
	    public uint id_37 { get; set; }
	    public uint cnt_37 { get; set; }
	    public uint rate_37 { get; set; }
	    public uint id_38 { get; set; }
	    public uint cnt_38 { get; set; }
	    public uint rate_38 { get; set; }
	    public uint id_39 { get; set; }
	    public uint cnt_39 { get; set; }
	    public uint rate_39 { get; set; }
	    public uint id_40 { get; set; }
	    public uint cnt_40 { get; set; }
	    public uint rate_40 { get; set; }
	    public uint id_41 { get; set; }
	    public uint cnt_41 { get; set; }
	    public uint rate_41 { get; set; }
	    public uint id_42 { get; set; }
	    public uint cnt_42 { get; set; }
	    public uint rate_42 { get; set; }
	    public uint id_43 { get; set; }
	    public uint cnt_43 { get; set; }
	    public uint rate_43 { get; set; }
	    public uint id_44 { get; set; }
	    public uint cnt_44 { get; set; }
	    public uint rate_44 { get; set; }
	    public uint id_45 { get; set; }
	    public uint cnt_45 { get; set; }
	    public uint rate_45 { get; set; }
	    public uint id_46 { get; set; }
	    public uint cnt_46 { get; set; }
	    public uint rate_46 { get; set; }
	    public uint id_47 { get; set; }
	    public uint cnt_47 { get; set; }
	    public uint rate_47 { get; set; }
	    public uint id_48 { get; set; }
	    public uint cnt_48 { get; set; }
	    public uint rate_48 { get; set; }
	    public uint id_49 { get; set; }
	    public uint cnt_49 { get; set; }
	    public uint rate_49 { get; set; }
	    /// <summary>
	    /// Slot 50 is the last one. A 51st slot would need three new properties, which stay at 0
	    /// unless the query returns columns with those names.
	    /// </summary>
	    public uint id_50 { get; set; }
	    public uint cnt_50 { get; set; }
	    public uint rate_50 { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// Maps this class to w_mall. Its numeric columns are all signed ints, unlike the uint prices
    /// of w_shop_fashion.
    /// </summary>
    [Table("w_mall")]
    public class w_mall : QueryHelper<w_mall>
    {
	    public int id { get; set; }
	    public string tag { get; set; }
	    public int category { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    /// <summary>
	    /// goods_id is an int while the goods tables key on a uint id, so a lookup by this value
	    /// needs a cast.
	    /// </summary>
	    public int goods_id { get; set; }
	    public int goods_type { get; set; }
	    public int goods_count { get; set; }
	    public int goods_level { get; set; }
	    /// <summary>
	    /// price_type and price_value are separate columns. The class does not pair them, so a
	    /// change to one does not touch the other.
	    /// </summary>
	    public int price_type { get; set; }
	    public int price_value { get; set; }
	    /// <summary>
	    /// sign_0 and sign_1 are two plain ints, numbered from 0 unlike most numbered columns here,
	    /// which start at 1.
	    /// </summary>
	    public int sign_0 { get; set; }
	    public int sign_1 { get; set; }
	    public int cate_mall { get; set; }
	    /// <summary>
	    /// discount is a signed int with no range set here, so out-of-range or negative values load
	    /// as they are.
	    /// </summary>
	    public int discount { get; set; }
	    /// <summary>
	    /// limit_type and limit_cnt load independently. Nothing here checks that a count is present
	    /// when a type is set.
	    /// </summary>
	    public int limit_type { get; set; }
	    public int limit_cnt { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 地图标线
    /// </summary>
    [Table("w_map_marker")]
    public class w_map_marker : QueryHelper<w_map_marker>
    {
	    /// <summary>
	    /// level_id is an int while w_level.id is a uint, so matching a marker to a level needs a
	    /// cast.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public int level_id { get; set; }
	    public string name { get; set; }
	    /// <summary>
	    /// x and y are signed ints, so negative coordinates load without change.
	    /// </summary>
	    public int x { get; set; }
	    public int y { get; set; }
	    /// <summary>
	    /// npc_id is an int while w_npc.id is a uint, so a lookup by this value needs a cast.
	    /// </summary>
	    public int npc_id { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 祥瑞配置
    /// </summary>
    [Table("w_msg_category")]
    public class w_msg_category : QueryHelper<w_msg_category>
    {
	    /// <summary>
	    /// Besides id, tag, name and keyname, the table has fifteen separate int columns, from
	    /// notify through personal. Each is its own property rather than a set of bits.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string keyname { get; set; }
	    public int notify { get; set; }
	    public int events { get; set; }
	    public int billboard { get; set; }
	    public int tip { get; set; }
	    public int popup { get; set; }
	    public int bubble { get; set; }
	    public int portrait { get; set; }
	    public int speaker { get; set; }
	    public int world { get; set; }
	    public int scene { get; set; }
	    public int near { get; set; }
	    public int team { get; set; }
	    public int guild { get; set; }
	    public int system { get; set; }
	    public int personal { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 加载界面提示配置
    /// </summary>
    [Table("w_msg_loading")]
    public class w_msg_loading : QueryHelper<w_msg_loading>
    {
	    /// <summary>
	    /// The row carries its own int id and tag. All its numeric columns are signed ints.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public int cate { get; set; }
	    /// <summary>
	    /// level_min and level_max are read separately. Nothing here checks that level_min does not
	    /// exceed level_max.
	    /// </summary>
	    public int level_min { get; set; }
	    public int level_max { get; set; }
	    /// <summary>
	    /// rate is a plain int with no total or range enforced across rows.
	    /// </summary>
	    public int rate { get; set; }
	    public string desc { get; set; }
	    /// <summary>
	    /// floating, rolling and pop have the same names and int type as the matching columns of
	    /// w_msg_tip, so values copy across without conversion.
	    /// </summary>
	    public int floating { get; set; }
	    public int rolling { get; set; }
	    public int pop { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// tipss提示配置
    /// </summary>
    [Table("w_msg_tip")]
    public class w_msg_tip : QueryHelper<w_msg_tip>
    {
	    /// <summary>
	    /// Holds the same floating, rolling and pop int columns as w_msg_loading, without its cate,
	    /// level range and rate columns.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    public int floating { get; set; }
	    public int rolling { get; set; }
	    public int pop { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// NPC配置
    /// </summary>
    [Table("w_npc")]
    public class w_npc : QueryHelper<w_npc>
    {
	    /// <summary>
	    /// Every numeric column of this class is a uint except collide_radius, so negative stored
	    /// values can appear only in that column.
	    /// </summary>
	    public uint id { get; set; }
	    public string name { get; set; }
	    /// <summary>
	    /// show_name and show_title are uints rather than bools, so any nonzero value is kept as
	    /// its exact number.
	    /// </summary>
	    public uint show_name { get; set; }
	    public string desc { get; set; }
	    public string title { get; set; }
	    public uint show_title { get; set; }
	    public uint camp { get; set; }
	    public uint category { get; set; }
	    public uint level { get; set; }
	    public uint exp { get; set; }
	    public uint skill_exp { get; set; }
	    public uint virtue { get; set; }
	    /// <summary>
	    /// respawn_time and life_time are uints, and the class states no unit for them.
	    /// </summary>
	    public uint respawn_time { get; set; }
	    public uint life_time { get; set; }
	    public uint interactive { get; set; }
	    public uint function_id { get; set; }
	    public uint wander { get; set; }
	    public uint radius { get; set; }
	    public uint alert_type { get; set; }
	    public uint alert_range { get; set; }
	    public uint alert_angle { get; set; }
	    public uint follow_range { get; set; }
	    public uint retracement { get; set; }
	    public uint move_speed_rate { get; set; }
	    /// <summary>
	    /// The combat columns from atk to damage_min are all uints, so arithmetic that subtracts
	    /// one from another can wrap below zero unless it widens to a signed type first.
	    /// </summary>
	    public uint atk { get; set; }
	    public uint def { get; set; }
	    public uint qi_atk { get; set; }
	    public uint qi_def { get; set; }
	    public uint hp_max { get; set; }
	    public uint show_hp { get; set; }
	    public uint qi_max { get; set; }
	    public uint attack_delta { get; set; }
	    public uint dodge { get; set; }
	    public uint hit { get; set; }
	    public uint critical { get; set; }
	    public uint damage_min { get; set; }
	    public uint immune_damage { get; set; }
	    public uint immune_ranged_damage { get; set; }
	    public uint allow_fight { get; set; }
	    /// <summary>
	    /// skills and ais are single raw strings. Any list inside them is not split here.
	    /// </summary>
	    public string skills { get; set; }
	    public string ais { get; set; }
	    public uint hatred { get; set; }
	    /// <summary>
	    /// Each sound column holds one string per event. A null value stands for a NULL column.
	    /// </summary>
	    public string birth_sound { get; set; }
	    public string attack_sound { get; set; }
	    public string death_sound { get; set; }
	    public string idle_sound { get; set; }
	    public string hit_sound { get; set; }
	    /// <summary>
	    /// drop_id is a uint while w_loot.id is an int, so matching the two needs a cast.
	    /// </summary>
	    public uint drop_id { get; set; }
	    public string model { get; set; }
	    /// <summary>
	    /// collide_radius is the only signed numeric column in this class.
	    /// </summary>
	    public int collide_radius { get; set; }
	    public string icon { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 套装配置
    /// </summary>
    [Table("w_piece_set")]
    public class w_piece_set : QueryHelper<w_piece_set>
    {
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    /// <summary>
	    /// pieces is one raw string. The set members it lists are not split or checked against any
	    /// other table here.
	    /// </summary>
	    public string pieces { get; set; }
	    public string icon { get; set; }
	    public string cover { get; set; }
	    public string cg { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 小动画
    /// </summary>
    [Table("w_plot")]
    public class w_plot : QueryHelper<w_plot>
    {
        /// <summary>
        /// 静态数据ID
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 持续时间（秒）
        /// </summary>
	    public uint duration_sec { get; set; }
        /// <summary>
        /// 是否强制播放
        /// </summary>
	    public uint force_sec { get; set; }
        /// <summary>
        /// 剧情资源
        /// </summary>
	    public string res { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
	    public string desc { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 任务表
    /// </summary>
    [Table("w_quest")]
    public class w_quest : QueryHelper<w_quest>
    {
	    /// <summary>
	    /// The id is an int, while prev_quest and follow_quest are strings, so chaining quests
	    /// needs text-to-int parsing by the caller.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    /// <summary>
	    /// targetdesc1 to targetdesc4 run parallel to target1 to target4 by number. Nothing here
	    /// checks that each filled target has a description.
	    /// </summary>
	    public string targetdesc1 { get; set; }
	    public string targetdesc2 { get; set; }
	    public string targetdesc3 { get; set; }
	    public string targetdesc4 { get; set; }
	    public int line { get; set; }
	    /// <summary>
	    /// category is a string here while w_quest_category.id is an int, so a lookup between them
	    /// needs parsing.
	    /// </summary>
	    public string category { get; set; }
	    /// <summary>
	    /// The camel-case property names must match the column names exactly, and nothing here
	    /// checks that requiredLV does not exceed requiredLVMax.
	    /// </summary>
	    public int requiredLV { get; set; }
	    public int requiredLVMax { get; set; }
	    public string prev_quest { get; set; }
	    public string follow_quest { get; set; }
	    public int giveup { get; set; }
	    public int auto_accept { get; set; }
	    public int auto_complete { get; set; }
	    /// <summary>
	    /// The issue and return columns are all raw strings, including issue_npc and return_npc,
	    /// which are not typed as the uint id used by w_npc.
	    /// </summary>
	    public string issue_npc { get; set; }
	    public string issue_level { get; set; }
	    public string issue_dialog { get; set; }
	    public string return_npc { get; set; }
	    public string return_level { get; set; }
	    public string return_dialog { get; set; }
	    public string trace { get; set; }
	    public string target1 { get; set; }
	    public string target2 { get; set; }
	    public string target3 { get; set; }
	    public string target4 { get; set; }
	    /// <summary>
	    /// The reward amounts are signed ints, and reward_item is raw text left unsplit here.
	    /// </summary>
	    public int reward_exp { get; set; }
	    public int reward_gold { get; set; }
	    public int reward_diamond { get; set; }
	    public string reward_item { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 任务分类
    /// </summary>
    [Table("w_quest_category")]
    public class w_quest_category : QueryHelper<w_quest_category>
    {
	    /// <summary>
	    /// A small lookup table of an int id with tag, name and keyname strings.
	    /// </summary>
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string keyname { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// Maps this class to w_quest_daily. Its level bounds are ints and its open, close and reset
    /// values are strings.
    /// </summary>
    [Table("w_quest_daily")]
    public class w_quest_daily : QueryHelper<w_quest_daily>
    {
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    public string icon { get; set; }
	    /// <summary>
	    /// lv_min and lv_max are loaded independently, with no ordering check between them.
	    /// </summary>
	    public int lv_min { get; set; }
	    public int lv_max { get; set; }
	    /// <summary>
	    /// open, close and reset are raw strings. No time or date parsing happens in this class.
	    /// </summary>
	    public string open { get; set; }
	    public string close { get; set; }
	    public string reset { get; set; }
	    public int times { get; set; }
	    public string target { get; set; }
	    public string guide { get; set; }
	    /// <summary>
	    /// score is an int, the same type as w_quest_daily_award.score, so the two compare without
	    /// a cast.
	    /// </summary>
	    public int score { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// Maps this class to w_quest_daily_award. Each row holds an int score, a loot string and
    /// display text.
    /// </summary>
    [Table("w_quest_daily_award")]
    public class w_quest_daily_award : QueryHelper<w_quest_daily_award>
    {
	    public int id { get; set; }
	    public string tag { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    public int score { get; set; }
	    /// <summary>
	    /// loot is a string while w_loot.id is an int, so using it as a key needs parsing first.
	    /// </summary>
	    public string loot { get; set; }
	    public string icon { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 任务对话
    /// </summary>
    [Table("w_quest_dialog")]
    public class w_quest_dialog : QueryHelper<w_quest_dialog>
    {
	    public int id { get; set; }
	    public string tag { get; set; }
	    /// <summary>
	    /// cate is a string here but an int in w_guide and w_msg_loading.
	    /// </summary>
	    public string cate { get; set; }
	    public string npc { get; set; }
	    public string image { get; set; }
	    public string layout { get; set; }
	    /// <summary>
	    /// content is raw text with no length limit or markup handling here.
	    /// </summary>
	    public string content { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// Maps this class to w_realm. Its rows hold an int id, a tag and two int columns.
    /// </summary>
    [Table("w_realm")]
    public class w_realm : QueryHelper<w_realm>
    {
	    public int id { get; set; }
	    public string tag { get; set; }
	    /// <summary>
	    /// realm_point and skill_id are plain signed ints with no range or link checked here.
	    /// </summary>
	    public int realm_point { get; set; }
	    public int skill_id { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 复活表
    /// </summary>
    [Table("w_revive")]
    public class w_revive : QueryHelper<w_revive>
    {
        /// <summary>
        /// 复活点id
        /// </summary>
	    public uint id { get; set; }
        /// <summary>
        /// 复活点分类
        /// </summary>
	    public uint category { get; set; }
        /// <summary>
        /// 复活点名称
        /// </summary>
	    public string dispname { get; set; }
        /// <summary>
        /// 复活等待时间(秒)
        /// </summary>
	    public uint wait_time { get; set; }
        /// <summary>
        /// 暂时不用
        /// </summary>
	    public uint item_id { get; set; }
        /// <summary>
        /// 暂时不用
        /// </summary>
	    public uint item_cnt { get; set; }
        /// <summary>
        /// 复活玩家金钱
        /// </summary>
	    public uint money { get; set; }
        /// <summary>
        /// 复活描述
        /// </summary>
	    public string desc { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// Maps this class to w_scene. Its uint id is the same type as w_level.scene_id, so the two
    /// compare without a cast.
    /// </summary>
    [Table("w_scene")]
    public class w_scene : QueryHelper<w_scene>
    {
	    public uint id { get; set; }
	    public string name { get; set; }
	    /// <summary>
	    /// scene is held as a string name, separate from the display name column above it.
	    /// </summary>
	    public string scene { get; set; }
	    /// <summary>
	    /// scale is a signed int, and the class applies no unit or divisor to it.
	    /// </summary>
	    public int scale { get; set; }
    }
    #endregion

    #region 
    /// <summary>
    /// 时装商店配置
    /// </summary>
    [Table("w_shop_fashion")]
    public class w_shop_fashion : QueryHelper<w_shop_fashion>
    {
	    /// <summary>
	    /// The numeric columns are uints apart from soldout and sex, which are signed ints.
	    /// </summary>
	    public uint id { get; set; }
	    public string name { get; set; }
	    public string desc { get; set; }
	    public uint item_id { get; set; }
	    public uint item_cnt { get; set; }
	    /// <summary>
	    /// price_type and price_value are uints here but ints in w_mall, so shared pricing code
	    /// must convert between the two.
	    /// </summary>
	    public uint price_type { get; set; }
	    public uint price_value { get; set; }
	    public uint group { get; set; }
	    public uint priority { get; set; }
	    /// <summary>
	    /// soldout and sex are signed ints, so a negative stored value loads without wrapping,
	    /// unlike the uint columns above.
	    /// </summary>
	    public int soldout { get; set; }
	    public int sex { get; set; }
    }
    #endregion

}
