/*
 * Shows the three items of the course whose id ConfigMgr holds; SelectClassWindow sets that id
 * before opening this window. On open it writes the course id into the name label and grays each
 * item's star when its point value parses to zero. Clicking an item stores its number, 1 to 3, as
 * the interaction id and then starts the game through ConfigMgr. The close button goes back to
 * course selection.
 */
using System.Collections.Generic;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Voice;
using WelvaBex.Managers.ReadExcel;
using WelvaBex.Managers.Sound;
using WelvaBex.Login;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Landemex.Session;

namespace Landemex.UI
{
    public class SelectItemWindow : UIBaseWindow
    {
        Button item1;
        Button item2;
        Button item3;

        Text className;

        static int SelectClass;
        Button closeBtn;

        List<Image> starList = new List<Image>();

        public SelectItemWindow()
        {
        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 5));
        }

        protected override void initUI()
        {
            base.initUI();

            item1 = window.GetObjByPath("c/item1").GetComponent<Button>();
            item2 = window.GetObjByPath("c/item2").GetComponent<Button>();
            item3 = window.GetObjByPath("c/item3").GetComponent<Button>();

            // Each item's star is its first child, so starList[k] lines up with item k+1 and with
            // point k+1 of the course data.
            starList.Add(item1.transform.GetChild(0).GetComponent<Image>());
            starList.Add(item2.transform.GetChild(0).GetComponent<Image>());
            starList.Add(item3.transform.GetChild(0).GetComponent<Image>());

            className = window.GetObjByPath("Name").GetComponent<Text>();

            closeBtn = window.GetObjByPath("closeBut").GetComponent<Button>();

            MakeButton();
        }

        void MakeButton()
        {
            item1.onClick.AddListener(()=> { StartGame(1); });
            item2.onClick.AddListener(()=> { StartGame(2); });
            item3.onClick.AddListener(()=> { StartGame(3); });

            closeBtn.onClick.AddListener(() => { SingletonMono<UIManager>.Current.ShowWindow<SelectClassWindow>(); });
        }

        protected override void onOpen()
        {
            base.onOpen();

            className.text = "第" + SingletonMono<ConfigMgr>.Current.ClassId + "课";

            var datas = KidsGame.Client.Current.courseList;

            // ClassId is 1-based, so id 3 reads courseList[2]; an id of 0 or one above Count falls
            // outside the list.
            var json = datas[SingletonMono<ConfigMgr>.Current.ClassId - 1];

            starList[0].SetGrayScale(int.Parse(json.point1) == 0);
            starList[1].SetGrayScale(int.Parse(json.point2) == 0);
            starList[2].SetGrayScale(int.Parse(json.point3) == 0);

            ConfigMgr.SetBg(true);
        }

        void StartGame(int GameId)
        {
            // The interaction id is stored first, and StartGame is called after it.
            ConfigMgr.Current.SetInteractionId(GameId);

            ConfigMgr.Current.StartGame();
        }

        public static void SetClass(int classId)
        {
            SelectClass = classId;
        }
    }
}
