/*
 * Window that loads layout 2,2,1 and otherwise does almost nothing. initUI is empty, so no
 * components are looked up and no buttons are wired. onOpen and update only call the base
 * versions. ShowServerInfo just stores the server passed in.
 */
using System;
using WelvaBex.Managers.UI;
 
 namespace WelvaBex.Login
 { 
    using WelvaBex.Managers.Res;
    using UnityEngine;
    using UnityEngine.UI;
     


     public class SelectVideoWindows : UIBaseWindow
     {
         private Button WXLogin;

         private string uuid;
         
         public ServerCfg SelectServer { get; set; }

         public Action<string, string> onStart;
         public override void InitWindow()
         {
             base.InitWindow();
             doInitWindow(ResId.mk(2, 2, 1));
         }

         protected override void onOpen()
         {
             base.onOpen();
         }
         protected override void update()
         {
             base.update();
         }

         /// <summary>
         /// Empty, so the uuid and WXLogin fields stay unset.
         /// </summary>
         protected override void initUI()
         {
         }

         public void ShowServerInfo(ServerCfg server)
         {
             SelectServer = server;
         }

         private void makeButton()
         {
            
         }
     }
 }
