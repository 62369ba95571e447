/*
 * Stateless static helpers: angle and direction math on Vector3, parsing an "(x,y,z)" string,
 * skill-id rounding, a percentage roll, and single-bit flags on a uint.
 */
using System;
using System.Globalization;
using UnityEngine;
using Cafe;

public class UtilityTool
{

    /// <summary>
    /// 计算两个向量相对于起始朝向的夹角
    /// 返回一个角度值
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
    public static float AngleCount(Vector3 v1, Vector3 v2)
    {
        var d = Vector3.Angle(v1, v2);
        var d2 = Vector3.Cross(v1, v2);
        // Vector3.Angle is unsigned (0–180); the cross product's y sign picks the side. Forward vs
        // right gives cross y = 1, so 360 - 90 = 270, and equal vectors give 360.
        return d2.y < 0 ? d : 360 - d;
    }

    public static Vector3 ConvertToVector3(string value)
    {
        // Drops the first and last characters (the brackets) and parses with the invariant
        // culture, so "(1.5,2,3)" reads dots as decimals; fewer than three parts throws.
        string[] temstr = value.Substring(1, value.Length - 2).Split(',');
        return new Vector3(Convert.ToSingle(temstr[0], CultureInfo.InvariantCulture), Convert.ToSingle(temstr[1], CultureInfo.InvariantCulture), Convert.ToSingle(temstr[2], CultureInfo.InvariantCulture));
    }

    public static Vector3 CheckTerrainPos(Vector3 pos)
    {
        return CheckTerrainPos(pos.x, pos.z);
    }

    public static Vector3 CheckTerrainPos(float x, float z)
    {
        // Input z lands in the y slot and z is 0; no terrain is sampled.
        Vector3 temp = new Vector3(x, z, 0);
        return temp;
    }

    public static int GetSkillProtoId(int skillId)
    {
        // Integer division truncates: 12345 becomes 12000.
        return skillId / 1000 * 1000;
    }

    public static bool GetRange(int probability)
    {
        // Range(0, 100) yields 0–99, so 30 succeeds on 30 values; 0 or less never, 100 or more
        // always.
        return UnityEngine.Random.Range(0, 100) < probability;
    }

    public static float Distance2D(Vector3 a, Vector3 b)
    {
        // a is a struct copy, so this only removes height from the distance.
        a.y = b.y;
        return Vector3.Distance(a, b);
    }

    public static Vector3 GetForward(float angle)
    {
        return Quaternion.AngleAxis(angle, Vector3.up) * Vector3.forward;
    }

    public static uint NormaizedAngle(float yaw)
    {
        // -90 becomes 270; -360 becomes 360. The cast drops fractions.
        if (yaw < 0)
        {
            yaw = -yaw;
            yaw %= 360;
            yaw = 360 - yaw;
        }
        else
        {
            yaw %= 360;
        }
        return (uint)yaw;
    }

    /// <summary>
    /// ------字符串按转字符分割，取后面一段
    /// </summary>
    /// <param name="str"></param>
    /// <param name="spitChar"></param>
    /// <returns></returns>
    public static string SpitStrByChar(string str, char spitChar)
    {
        if (string.IsNullOrEmpty(str))
            return null;
        // An absent character gives -1, so the whole string returns; "a_b_c" with '_' gives "b_c".
        var index = str.IndexOf(spitChar);
        var result = str.Substring(index + 1, str.Length - index - 1);
        return result;

    }

    /// <summary>
    /// 判断某一位是否存在
    /// </summary>
    /// <param name="value"></param>
    /// <param name="bitIndex"></param>
    /// <returns></returns>
    public static bool CheckBitExist(uint value, int bitIndex)
    {
        // C# uses only the low five bits of the shift count, so bitIndex 32 tests bit 0.
        var check_bit = (uint)1 << bitIndex;
        var result_bit = (uint)(value & check_bit);
        return result_bit != 0;
    }

    public static uint SetBit(uint value, int bitIndex)
    {
        var check_bit = (uint)1 << bitIndex;
        return (uint)(value | check_bit);
    }

    public static uint CleanBit(uint value, int bitIndex)
    {
        // Inverting the one-bit mask clears only that bit: 7 with bit 1 gives 5.
        var check_bit = (uint)~((uint)1 << bitIndex);
        return (uint)(value & check_bit);
    }

    public static Entity GetEnemyEntity(ProtoID Pid)
    {
        return null;
    }
}
