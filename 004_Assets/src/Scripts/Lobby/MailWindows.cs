/*
 * Builds a mail window from window resource (2, 10) and wires its close button. Pressing that
 * button asks the UI manager to show the main lobby window.
 */
using KidsGame;
using WelvaBex.Managers;
using WelvaBex.Managers.Class;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using Landemex.Manager;
using Landemex.Message;
using Landemex.Vo;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.Login
{
    public class MailWindows : UIBaseWindow
    {
        private Button returnBtn;


        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(UIType.kUIWindow, 2, 10));
        }

        protected override void onOpen()
        {
            base.onOpen();

        }

        protected override void update()
        {
            base.update();
        }

        protected override void initUI()
        {
            base.initUI();

            // The close button is found by its path bg/close in the window hierarchy, so renaming
            // that node in the prefab breaks this lookup.
            returnBtn = window.GetObjByPath("bg/close").GetComponent<Button>();
            returnBtn.onClick.AddListener(() => 
            {
                SingletonMono<UIManager>.Current.ShowWindow<MainUIWindows>();
            });
        }

    }
}
