/*
 * Declares a window that loads layout id 2,2,109 and finds the Start button under video during UI
 * setup. A separate method attaches TapeStart, whose body is empty, to that button.
 */
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Voice;
using WelvaBex.Managers.ReadExcel;
using WelvaBex.Managers.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Landemex.UI 
{
    public class VideotapeWindows : UIBaseWindow    //录制窗口
    {

        private Button returnClass;
        private Button end;
        private Button beginTape;

        public VideotapeWindows()
        {
        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 109));
        }


        protected override void initUI()
        {
            base.initUI();
            beginTape = window.GetObjByPath("video/Start").GetComponent<Button>(); //开始录制按钮
        }

        /// <summary>
        /// beginTape is assigned in initUI, so this must run after it.
        /// </summary>
        void MakeButton()
        {
            beginTape.onClick.AddListener(TapeStart);
        }

        void TapeStart()
        {

        }
    }
}
