using System.Collections.Generic;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.Managers.UI
{
    /// <summary>
    /// 调试面板(F1/Z 开关): 帧率和最近的日志
    /// </summary>
    public class DebugWindows : UIBaseWindow
    {
        const int MaxLines = 20;

        Queue<string> m_lines = new Queue<string>();
        Text m_logText;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 1, 2));
        }

        protected override void setWindowLayer()
        {
            window.windowLayer = WindowLayer.TopMost;
        }

        protected override void initUI()
        {
            base.initUI();
            window.GetObjByPath("fps").AddComponent<FpsCounter>();
            m_logText = window.GetUIByPath<Text>("log");
        }

        protected override void onOpen()
        {
            base.onOpen();
            WelvaBexDefine.ShowGM = true;
            Application.logMessageReceived += onLog;
        }

        protected override void onClose()
        {
            base.onClose();
            WelvaBexDefine.ShowGM = false;
            Application.logMessageReceived -= onLog;
        }

        void onLog(string condition, string stackTrace, LogType type)
        {
            m_lines.Enqueue(type == LogType.Log ? condition : type + ": " + condition);
            while (m_lines.Count > MaxLines)
            {
                m_lines.Dequeue();
            }
            m_logText.text = string.Join("\n", m_lines.ToArray());
        }
    }
}
