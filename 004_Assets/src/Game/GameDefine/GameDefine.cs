/*
 * Central store of game-wide settings: resource folder names and file extensions, server and patch
 * endpoints, gameplay tuning numbers, model, audio and effect ids, and player-facing tip strings.
 * Members are either const or public static fields. The compiler copies const values into every
 * caller, so changing one requires rebuilding those callers. Static fields exist once at run time
 * and any code can reassign them. Most folder entries end in a slash so they can be joined by
 * plain concatenation.
 */
using UnityEngine;

/// <summary>
/// 游戏宏定义
/// </summary>
public sealed class GameDefine
{

    /// <summary>
    /// 资源分级加载，设置为true才会加载地编中的AB资源，设置为false加载的是客户端文件资源
    /// </summary>
    public const bool DebugMode = false;
    /// <summary>
    /// 应用程序名称。
    /// </summary>
    public const string AppName = "ssgame";
    /// <summary>
    /// Built at compile time from AppName, giving "ssgame_".
    /// </summary>
    public const string AppPrefix = AppName + "_";	//应用程序前缀。
    /// <summary>
    /// Includes the leading dot, so a bundle name plus ExtName needs no separator.
    /// </summary>
    public const string ExtName = ".assetbundle";
    //---
    public const string AssetDirname = "StreamingAssets";
    /// <summary>
    /// 保存腻子、场景物、角色的根节点
    /// </summary>
    public const string GameRoot = "GameObjectsRoot";
    /// <summary>
    /// Folder constants end in '/', so Assets + Resources + Prefabs gives
    /// "Assets/Resources/Prefabs/". Entries without a trailing slash need one added before anything
    /// is appended.
    /// </summary>
    public const string Assets = "Assets/";
    public const string Resources = "Resources/";
    public const string Prefabs = "Prefabs/";
    //资源地址
    public const string MonsterPrefabs = "MonsterPrefabs/";
    public const string NpcPrefabs = "NPC/NPC_Prefabs/";
    public const string LEprefab = "LevelEditor";
    public const string LevelEditorDirName = "LevelEditor/";
    public const string LevelDataInfo = "LevelData/";
    /// <summary>
    /// 行走避障路径
    /// </summary>
    public const string WayPathStr = "WayPath/";
    public const string CafeMap = "CafeMap/";
    public const string NpcNodefb = "NpcNodes";
    /// <summary>
    /// NPC、物理波地编信息
    /// </summary>
    public const string AreaCircle = "AreaCircle";
    public const string AreaCube = "AreaCube";

    public const string SpawnData = "SpawnData/";
    public const string TriggerData = "TriggerData/";
    public const string TriggerPrefabs = "TriggerPrefabs/";

    public const string MainCity = "ZC_002";

    /// <summary>
    /// 服务器信息
    /// </summary>
    public const string ServerName = "外网服务器";
    /// <summary>
    /// The connection settings are const, so every reader sees the compiled-in values, and
    /// switching servers means rebuilding.
    /// </summary>
    public const string ServerIp = "203.0.113.10";
    public const int ServierPort = 1115;
    /// <summary>
    /// 玩家行走速度
    /// </summary>
    public const float MoveSpeed = 2.8f;
    /// <summary>
    /// 特工ID
    /// </summary>
    public const int SpyNpcFirstId = 4;
    public const int SpyNpcSecondId = 7;

    //角色的音源
    public const string wolkAudio = "3,1,12";
    /// <summary>
    /// Each audio setting is a comma-separated triple of integers in one string, so a reader must
    /// split it before use.
    /// </summary>
    public const string flyAudio = "3,1,11";
    public const string iceWalkAudio = "3,1,2";
    
    /// <summary>
    /// 0表示没有任务  1001任务处于接取
    /// </summary>
    public const int QuestAct = 1013;
    public const int QuestComplete = 1014;
    /// <summary>
    /// 采集物icon 
    /// </summary>
    public const int CollIcon = 3034;


    /// <summary>
    /// 资源目录
    /// </summary>
    public const string GUIDirName = "GUI/";
    /// <summary>
    /// PlayerModelPath and CharacterInfo hold the same string, so either one yields the same
    /// folder.
    /// </summary>
    public const string PlayerModelPath = "Fight/Unit/Character/";
    public const string IconDirName = "GUI/Icon/";
    public const string TextureDirName = "Texture/";
    public const string AudioDirName = "Audio/";
    public const string LevelScenarios = "LevelScenarios/";
    
    public const string BrushFolder = "";
    public const string LVNumber = "LevelNumber/";
    public const string FpNumber = "Number/";
    public const string PkNumber = "PkNumber/";
    public const string VipNumber = "Vip/";
    public const string MagicInfo = "Magic/";
    public const string EquipName = "Icon/Equip/";
    public const string MatariaName = "Icon/Material/";
    public const string PropName = "Icon/Props/";
    public const string MeridianName = "Meridian/";
    public const string DialogIcon = "DialogIcon/";
    public const string AttrInfo = "Attribute/";
    public const string Common = "Common/";
    public const string Realm = "Realm/";
    public const string MovieInfo = "Movie/";
    public const string ScenarioScripts = "ScenarioScripts/";
    public const string ScriptType = "";
    public const string Lwallfab = "LightWall";
    public const string ChatName = "Chat/";
    
    public const string Quality = "Quality/";
    public const string PartIcon = "Icon/Part/";
    public const string LevelInfoName = "Icon/Level/";
    public const string CharacterInfo = "Fight/Unit/Character/";
    public const string SkillIcon = "Skill/";
    public const string Pet = "Pet/";
    
    public const string stringEmpty = "";
    public const string ArenaName = "Arena/";

    /// <summary>
    /// Format strings with two placeholders: string.Format(LevelIconPrefix, 3, 2) gives
    /// "levelIcon_3_2". Passing fewer than two arguments throws a FormatException.
    /// </summary>
    public const string LevelIconPrefix = "levelIcon_{0}_{1}";
    public const string ChapterIconPrefix = "chapterIcon_{0}_{1}";
    /// <summary>
    /// 换装要显示的模型
    /// </summary>
    public const string ChangePath = "Change/";
    

    /// <summary>
    /// 地形
    /// </summary>
    public const string Terrain = "Terrain";
    /// <summary>
    /// 动画剪辑扩展名。
    /// </summary>
    public const string AnimationClipExName = ".anim";
    /// <summary>
    /// 动画机扩展名。
    /// </summary>
    public const string AnimatorControllerExName = ".controller";
    /// <summary>
    /// Override动画机扩展名。
    /// </summary>
    public const string OverrideAnimatorControllerExName = ".overrideController";
    /// <summary>
    /// 游戏预置扩展名。
    /// </summary>
    public const string PrefabExName = ".prefab";
    /// <summary>
    /// 暂时写在这里的提示配置
    /// </summary>
    public const string WinInfo1 = "别着急，好好回忆下今天老师所教的内容，让我们再来一遍！";
    /// <summary>
    /// The five messages run from encouragement after a weak result to praise for a near-perfect
    /// one.
    /// </summary>
    public const string WinInfo2 = "你已经很努力了，别着急，让我们再来一遍吧！";
    public const string WinInfo3 = "不错哦！你的进步已经很大了，还差一点点，再来一遍吧！";
    public const string WinInfo4 = "很棒哦！如果觉得不满意可以再练习一遍哦！";
    public const string WinInfo5 = "天呢！已经堪称完美了，不过不能骄傲，还需要勤加练习哟！";

	
	/// <summary>
	/// 解压
	/// </summary>
	public const string isUnzip = "isUnzip";
	public const int UnzipType = 99;
	public const string zipName = "localBundle.zip";
	/// <summary>
	/// 资源地址
	/// </summary>
	public const string PatchServer = "http://patch.example/patch/wlgame/";
    

	/// <summary>
	/// 重力加速度
	/// </summary>
	public const int Gravity = 10;
	/// <summary>
	/// Ids come in first-level and second-level groups, for example NpcFirstId with NpcSecondId and
	/// WeaponFirstId with WeaponSecondId.
	/// </summary>
	public const int NpcFirstId = 1;
	//特殊处理的角色Id
	public const int MaleSecondId = 1001;
	public const int FemaleSecondId = 1002;
	public const int MaleSecondIdLod = 1003;
	public const int FemaleSecondIdLod = 1004;
	/// <summary>
	/// NPC大类
	/// </summary>
	public const int NpcSecondId = 2001;
	public const int TrapSecondId = 3001;

	/// <summary>
	/// 武器大类
	/// </summary>
	public const int WeaponFirstId = 11;
	public const int WeaponSecondId = 0;
	
	/// <summary>
	/// BUFF生效距离
	/// </summary>
	public const int BuffDistance = 1;
	//NPC和怪物，对话距离
	public const int TouchNpcDistance = 2;
	//等级保护
	public const int ProtectLevel = 15;

	//音源类型,根据Dic.npcaudiotype表中的类型ID进行区分,优先男女音源下的子音源文件
	//男角色音频FileID 为1008攻击 1009死亡
	//女角色音频FileID 为2008攻击 2009死亡
	public const int AudioFileId = 4;

	//投掷物射中角色特效
	//男角色
	public const int S_M_Hit_0 = 1008;
	/// <summary>
	/// Effect and audio ids come in male (S_M) and female (S_WM) pairs. In every pair here, the
	/// female id is the male id plus 1000, for example 1008 and 2008; the same holds for the attack
	/// and Qte arrays below.
	/// </summary>
	public const int S_M_Hit_50 = 1006;
	//女角色
	public const int S_WM_Hit_0 = 2008;
	public const int S_WM_Hit_50 = 2006;

	//投掷物击死角色特效
	//男角色
	public const int S_M_Die_0 = 1009;
	public const int S_M_Die_50 = 1007;
	//女角色
	public const int S_WM_Die_0 = 2009;
	public const int S_WM_Die_50 = 2007;

	public const int S_M_Fell = 1010;
	public const int S_WM_Fell = 2010;
	//对挡住角色攻击的墙体播放的特效
	public const int S_Block = 14524;
    /// <summary>
    /// 不绑定角色的信息（新手引导生成）
    /// </summary>
    public static int defaultModel = 201;
    /// <summary>
    /// 绑定角色的信息
    /// </summary>
    public static int[] modelPool = new int[2] { 301, 401 };
	/// <summary>
	/// 摄像机移动的点
	/// 	正常摄像机 逆时针旋转1 
	/// 	旋转后摄像机     逆时针旋转2
	/// 	大招时摄像机拉近   参照旋转2
	/// </summary>
	public static Vector4 cameraPath1 = new Vector4 (-40f, -1f, 10f, 1f);
	/// <summary>
	/// Static rather than const, so these Vector4 values can be changed at run time, and every
	/// reader sees the change.
	/// </summary>
	public static Vector4 cameraPath2 = new Vector4 (2.5f, 0f, 3f, 0.9f);
	public static Vector4 cameraPath3 = new Vector4 (0f, 0f, 1.7f, 1.6f);

	/// <summary>
	/// 攻击参数
	/// </summary>
	public static int[] S_M_Att = new int[] { 1013, 1014, 1015 };
	/// <summary>
	/// 连击参数
	/// </summary>
	public static int[] S_WM_Att = new int[] { 2013, 2014,2015};
	/// <summary>
	/// 大招参数
	/// </summary>
	public static int[] S_M_Qte = new int[]{1011,1012};
	public static int[] S_WM_Qte = new int[]{2011,2012};
	/// <summary>
	/// WoundTimes and the speeds below are mutable statics; a write anywhere changes the value for
	/// all later reads.
	/// </summary>
	public static float WoundTimes = 0.6f;
		
	public static float AttSpeed = 1f;
	public static float pieceSizeSpeed = 2f;
	public static float piecePosSpeed = 850f;

    /// <summary>
    /// Intro texts, one per team, mode or role. They are static fields rather than const, so they
    /// can be replaced at run time.
    /// </summary>
    public static string AgentRedInfo = "您本局游戏所属的队伍为： 红队  配合另外两名队友完成线索的收集赶在红队之前完成任务！";
    public static string AgentBlueInfo = "您本局游戏所属的队伍为： 蓝队  配合另外两名队友完成线索的收集赶在红队之前完成任务！";
    public static string OneInfo = "特工，欢迎您的挑战！ 在5分钟内完成闯关任务即可胜利！ 小心地图内所有的陷阱！";
    public static string UndercoverInfo = "您本局游戏的身份为：卧底  阻止特工们顺利提交线索，让他们尝尝电击的滋味！";
    public static string AgentInfo = "您本局游戏的身份为：特工 与另外三名特工找寻线索，小心隐藏在身边的  卧底！";

    /// <summary>
    /// The tips embed rich-text color tags using names or RGBA hex. These render as colored text
    /// only where the receiving Text has rich text enabled; elsewhere the tags appear literally.
    /// </summary>
    public static string GuideTips1 = "跟随箭头指示寻找“<color=#FD0000FF>真</color>”的线索  走进蓝色箭头所指的物品点击“<color=#22D3E3FF>探索</color>”按钮";
    public static string GuideTips2 = "走近范围释放<color=#FD0000FF>警报手雷</color>，跳出受累引爆范围，击败对手！";
    public static string GuideTips3 = "卧底的任务需要阻碍其他特工寻找线索，走近对方，使用“<color=red>电击</color>”将其击倒吧！";
    public static string GuideTips4 = "前方绿色箭头指引的地方就是<color=#00FF00FF>提交点</color>”，去将收集到的线索提交吧！";

    /// <summary>
    /// Short in-game tips that pair with the longer intro texts above, one per mode or role.
    /// </summary>
    public static string SixTips = "收集并提交所属阵营对应的线索碎片 时刻注意补给点的刷新";
    public static string OneTips = "5分钟内完成收集并提交所有线索";
    public static string AgentTips = "你是特工，需在5分钟内找寻线索并提交";
    public static string UndercoverTips = "你是卧底，5分钟内阻止特工们完成任务";

}
