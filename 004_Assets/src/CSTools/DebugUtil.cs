/*
 * Buffers debug text in a static StringBuilder. From a MonoBehaviour's Update, it appends the
 * buffer to a text file under the project data folder once the pending count exceeds 30.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;

/// <summary>
/// 调试工具
/// </summary>
public class DebugUtil : MonoBehaviour
{
    static StringBuilder TextPool = new StringBuilder();
    static int SaveLength = 0;

    static bool txtLog = true;
    public static void LogDebug(string log)
    {
    }
    public static void CleanLog()
    {
    }
    public static bool WriteToLog(string log)
    {
        var LogPath = Application.dataPath + "/Test/Debug/DebugLog.txt";
        byte[] byStr = System.Text.Encoding.ASCII.GetBytes(log);
        try
        {
            FileStream fs;
            // OpenWrite does not truncate the file, so seeking to the end appends the ASCII bytes.
            // Any exception, such as a missing folder, makes the call return false and leaves the
            // buffer for a later try.
            fs = File.OpenWrite(LogPath);

            if (fs != null)
            {
                fs.Position = fs.Length;//指定到文件尾

                fs.Write(byStr, 0, byStr.Length);

                fs.Close();
            }
            return true;
        }
        catch (Exception)
        {
        }
        return false;
    }
    void Update()
    {
        if (SaveLength > 30)
        {
            if (WriteToLog(TextPool.ToString()))
            {
                TextPool = new StringBuilder();
                SaveLength = 0;
            }
        }
    }
}
