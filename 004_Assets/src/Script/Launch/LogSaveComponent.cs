/*
 * Appends each Unity log message to log.txt in the persistent data folder as a timestamped line
 * tagged with its log type, with the stack trace following for exceptions.
 */
using System;
using System.IO;
using UnityEngine;

namespace WelvaBex
{
    /// <summary>
    /// 保存日志: 收到的每行日志追加到 persistentDataPath 下的 log.txt
    /// </summary>
    public class LogSaveComponent : MonoBehaviour
    {
        string _path;

        void Awake()
        {
            _path = Path.Combine(Application.persistentDataPath, "log.txt");
        }

        void Start()
        {
            // 启动脚本可能已经挂上, 只留一份
            Application.logMessageReceived -= onLoged;
            Application.logMessageReceived += onLoged;
        }

        void OnDestroy()
        {
            Application.logMessageReceived -= onLoged;
        }

        public void onLoged(string condition, string stackTrace, LogType type)
        {
            // A warning at 14:05:09 gives "14:05:09 [Warning] " plus the message and a newline, in
            // local time.
            var line = string.Format("{0:HH:mm:ss} [{1}] {2}\n", DateTime.Now, type, condition);
            File.AppendAllText(_path, type == LogType.Exception ? line + stackTrace + "\n" : line);
        }
    }
}
