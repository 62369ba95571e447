/*
 * Static gate over Unity's Debug output: Log needs logLevel 3 or more, LogWarning 2 and LogError
 * 1, so level 0 prints nothing.
 */
using UnityEngine;

/// <summary>
/// 日志输出, logLevel: 0 关闭, 1 错误, 2 警告, 3 全部
/// </summary>
public static class Loger
{
    public const int LogLevel_None = 0;

    public static int logLevel = 3;

    public static void Log(object message)
    {
        if (logLevel >= 3) Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        if (logLevel >= 2) Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        if (logLevel >= 1) Debug.LogError(message);
    }
}
