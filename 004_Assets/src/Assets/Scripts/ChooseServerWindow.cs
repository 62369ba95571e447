/*
 * Server-selection window: InitWindow loads its layout by resource id, initUI attaches a
 * ServerListViewer to the nested list panel, and ShowServerList forwards a server config list to
 * that viewer, so it works only after initUI has run.
 */
using System.Collections.Generic;
using UnityEngine;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;

namespace WelvaBex.Login
{
    /// <summary>
    /// 选服页面
    /// </summary>
    public class ChooseServerWindow : UIBaseWindow
    {
        ServerListViewer m_serverListViewer;

        public override void InitWindow()
        {
            base.InitWindow();
            ResId  resid = ResId.mk(6, 51, 13002);
            doInitWindow(resid);
        }

        protected override void initUI()
        {
            base.initUI();
            var serverlist = window.GetObjByPath("List/Panel/Content/Panel/Panel");
            m_serverListViewer = serverlist.AddComponent<ServerListViewer>();
        }

        public void ShowServerList(System.Collections.Generic.List<ServerCfg> list)
        {
            m_serverListViewer.ShowList(list);
        }
    }
}
