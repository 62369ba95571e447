/*
 * Shared constants for character models and their animation: clip name strings, bone and
 * attachment paths inside the model hierarchy, animation hash integers, loot tint palettes and
 * animator parameter names. There is no logic here; the classes only group values that other code
 * reads. The const members are copied into each caller at compile time. The LootColor arrays are
 * ordinary static fields, built once when the class is first used, and they can be altered at run
 * time.
 */
using UnityEngine;

/// <summary>
/// Clip names as plain strings. None and Idle hold the same value, so a check against one also
/// matches the other.
/// </summary>
public class DefineAnimName
{
    //----动作:通用部分
    public const string None = "idle";
    //----动作:男玩家（通用）
    public const string Alert = "alert";
    public const string Attacked = "attacked";
    public const string Dead = "dead";
    public const string Electric = "electric";
    public const string Idle = "idle";
    public const string Kill = "kill";
    public const string Lose = "lose";
    public const string Pick = "pick";
    public const string Skill = "skill";
    public const string Walk = "walk";
    public const string Win = "win";
}

/// <summary>
/// Slash-separated hierarchy paths relative to the model root, in the form that Transform.Find and
/// U3DUtil.GetObjByPath accept. Renaming a bone in the model breaks every path that passes through
/// it.
/// </summary>
public class ModelNodeDefine
{  
    /// <summary>
    /// The hand paths also serve as prefixes. The New weapon paths are built by compile-time
    /// concatenation: RightHandNodePath + "/R_Weapon" ends in ".../Bip001 R Hand/R_Weapon", under
    /// the hand bone. The older weapon paths put R_Weapon and L_Weapon directly under Bip001.
    /// </summary>
    public const string LeftHandNodePath = "Bone001/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand";
    public const string RightHandNodePath = "Bone001/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand";
    public const string HeadNodePath = "Bone001/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";

    /// <summary>
    /// 角色主武器挂点
    /// </summary>
    public const string MainWeaponNodePath = "Bone001/Bip001/R_Weapon";
    /// <summary>
    /// 角色副武器挂点
    /// </summary>
    public const string SecondWeaponNodePath = "Bone001/Bip001/L_Weapon";

    /// <summary>
    /// 角色主武器挂点
    /// </summary>
    public const string MainWeaponNodePathNew = RightHandNodePath + "/R_Weapon";
    /// <summary>
    /// 角色副武器挂点
    /// </summary>
    public const string SecondWeaponNodePathNew = LeftHandNodePath + "/L_Weapon";

    /// <summary>
    /// 背后-弓背点
    /// </summary>
    public const string BowBackNode = "Bone001/Bip001/BO back";
    /// <summary>
    /// 背后-斧背点
    /// </summary>
    public const string AxeBackNode = "Bone001/Bip001/AX back";
    /// <summary>
    /// 背后-枪背点
    /// </summary>
    public const string SpearBackNode = "Bone001/Bip001/SP back";
    /// <summary>
    /// 背后-刃背点
    /// </summary>
    public const string BladeBackNode = "Bone001/Bip001/BL back";
    /// <summary>
    /// 背后-剑背点
    /// </summary>
    public const string SwordBackNode = "Bone001/Bip001/SW back";

    /// <summary>
    /// 角色中心点
    /// </summary>
    public const string WeaponNode = "Bone001/Bip001";

    /// <summary>
    /// 相机挂点
    /// </summary>
    public const string CameraNode = "Bone001/Camera";
}

/// <summary>
/// Integer literals keyed by animation names. Nothing derives them at run time, so each must be
/// updated by hand if the value it has to match changes.
/// </summary>
public class DefineAnimHash
{ 
    public const int Atk1 = 653344160;
    public const int Atk2 = -1074238438;
	public const int Atk3 = -922788724;
	public const int Atk4 = 1453050159;
    public const int Run = 1349952704;
	public const int Fight_run = -1670804379;
    public const int Float = -911909227;
    public const int Idle = -601574123;
	public const int Fight_idle = 2052390234;
    public const int Idle_show1 = 1580129557;
    public const int Idle_show2 = -953709393;
    public const int Die = 964231127;
    public const int Striked = 62148443;
    public const int Kodie = -1917030191;
    public const int Hitback = 1243011914;
    public const int Ko = 450747482;
    public const int Zf = 819480558;
    public const int Aoe = 1776917178;
    public const int Cast = 314096118;
    public const int Fixed = -1630941646;
	public const int Jump = -1481439722;
	public const int Drop = 1880425762;
    public const int Flight = -1034426866;
    public const int Squat = -764940413;
    public const int Collect = -1543085324;
    public const int Collect_stand = 2020221288;
    public const int Siton = 636038704;
    public const int Sit = 1252092624;
    public const int Stand = 1689852086;
    public const int Salute = -848868588;
    public const int Laught = -2121012738;
    public const int Cry = -2130674041;
    public const int Appreciate = 95434672;
    public const int Despise = 288185519;
    public const int Beg = 1191439269;
    public const int Defy = -1050496198;
    public const int Show = 839833857;
    public const int Hold = 533335303;

}

/// <summary>
/// Three palettes of six entries each, so the same index is valid in all three. ItemColor and
/// GoldColor channels are byte values divided by byte.MaxValue, which maps 0 to 255 onto the 0 to 1
/// range that Color uses.
/// </summary>
public static class LootColor
{
    /// <summary>
    /// Public static and not readonly, so any caller can replace the array or its entries, and
    /// every later reader sees the change.
    /// </summary>
    public static Color[] ItemColor = new Color[]
    {
                  new Color(unchecked((float)0x2C) / byte.MaxValue, unchecked((float)0x2C) / byte.MaxValue,unchecked((float)0x2c)/byte.MaxValue,unchecked((float)0x94)/byte.MaxValue),
                  new Color(unchecked((float)0x2C) / byte.MaxValue, unchecked((float)0x2C) / byte.MaxValue,unchecked((float)0x2c)/byte.MaxValue,unchecked((float)0x94)/byte.MaxValue),
                  new Color(unchecked((float)0x01) / byte.MaxValue, unchecked((float)0x29) / byte.MaxValue,unchecked((float)0x01)/byte.MaxValue, 1f),
                  new Color(unchecked((float)0x0C) / byte.MaxValue, unchecked((float)0x2C) / byte.MaxValue,unchecked((float)0x5f)/byte.MaxValue,unchecked((float)0x94)/byte.MaxValue),
                  new Color(unchecked((float)0x52) / byte.MaxValue, unchecked((float)0x1c) / byte.MaxValue,unchecked((float)0x8a)/byte.MaxValue,unchecked((float)0x94)/byte.MaxValue),
                  new Color(unchecked((float)0x7d) / byte.MaxValue, unchecked((float)0x38) / byte.MaxValue,unchecked((float)0x03)/byte.MaxValue,unchecked((float)0x94)/byte.MaxValue)
    };
    public static Color[] GoldColor = new Color[]
    {
                  new Color(unchecked((float)0x16) / byte.MaxValue, unchecked((float)0x16) / byte.MaxValue,unchecked((float)0x16)/byte.MaxValue,unchecked((float)0x94)/byte.MaxValue),
                  new Color(unchecked((float)0x16) / byte.MaxValue, unchecked((float)0x16) / byte.MaxValue,unchecked((float)0x16)/byte.MaxValue,unchecked((float)0x94)/byte.MaxValue),
                  new Color(unchecked((float)0x04) / byte.MaxValue, unchecked((float)0x1A) / byte.MaxValue,unchecked((float)0x01)/byte.MaxValue,unchecked((float)0xA9)/byte.MaxValue),
                  new Color(unchecked((float)0x0C) / byte.MaxValue, unchecked((float)0x0B) / byte.MaxValue,unchecked((float)0x1A)/byte.MaxValue, 1f),
                  new Color(unchecked((float)0x1F) / byte.MaxValue, unchecked((float)0x05) / byte.MaxValue,unchecked((float)0x29)/byte.MaxValue,unchecked((float)0xC6)/byte.MaxValue),
                  new Color(unchecked((float)0x1C) / byte.MaxValue, unchecked((float)0x13) / byte.MaxValue,unchecked((float)0x00)/byte.MaxValue, 1f)
    };
    public static Color[] TextColor = new Color[]
    {
            Color.white, Color.white, Color.green, Color.blue, Color.red, Color.grey
    };
}

/// <summary>
/// String keys split into bool flags and triggers. Matching on such strings is case-sensitive, so
/// "OnMove" and "onMove" would be different keys.
/// </summary>
public class GameAnimatorConfig {
	public const string MoveBool = "OnMove";
	public const string FightBool = "OnFight";
	public const string FloatBool = "OnFloat";
	public const string LoopBool = "OnLoop";

	public const string Rest1Trigger = "Rest1";
	public const string Rest2Trigger = "Rest2";
}
