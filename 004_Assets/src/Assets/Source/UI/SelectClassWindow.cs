/*
 * Shows the course selection screen: one button per child of c/ButtonList, where button i opens
 * course i+1, and three buttons that each replay one Spine animation. On every open it sets the
 * session id to 2 and grays every star and course button. It then calls progressShow with the
 * first package's id and reads Client.Current.courseList. From that list it lights each star whose
 * point is nonzero and each button whose lockStatus is nonzero. OpenGame stores the chosen course
 * number in ConfigMgr and then shows SelectItemWindow, which reads that number back.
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
using KidsGame;
using Landemex.Session;
using System;

namespace Landemex.UI
{
    public class SelectClassWindow : UIBaseWindow
    {
        GameObject buttonParent;

        Button returnBtn;

        Button animBtn1;
        Button animBtn2;
        Button animBtn3;

        SkeletonGraphic anim1;
        SkeletonGraphic anim2;
        SkeletonGraphic anim3;

        /// <summary>
        /// Filled in initUI in child order, so entry i stands for course i+1 and for courseList[i].
        /// </summary>
        List<Button> btnList = new List<Button>();
        /// <summary>
        /// Holds three star images per button, in button order and then star names 1 to 3, so
        /// course i's stars sit at i*3, i*3+1 and i*3+2; for example course index 2 uses entries 6,
        /// 7 and 8.
        /// </summary>
        List<Image> startImage = new List<Image>();

        public SelectClassWindow()
        {
        }

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2, 2, 3));
        }

        protected override void initUI()
        {
            base.initUI();

            buttonParent = window.GetObjByPath("c/ButtonList");

            returnBtn = window.GetObjByPath("return").GetComponent<Button>();
            returnBtn.onClick.AddListener(ReturnHome);

            for (int i=0;i<buttonParent.transform.childCount;i++)
            {
                btnList.Add(buttonParent.transform.GetChild(i).GetComponent<Button>());
            }

            animBtn1 = window.GetObjByPath("c/hz1").GetComponent<Button>();
            animBtn2 = window.GetObjByPath("c/hz2").GetComponent<Button>();
            animBtn3 = window.GetObjByPath("c/hz3").GetComponent<Button>();

            anim1 = window.GetObjByPath("bg/cm1").GetComponent<SkeletonGraphic>();
            anim2= window.GetObjByPath("bg/cm2").GetComponent<SkeletonGraphic>();
            anim3 = window.GetObjByPath("bg/cm3").GetComponent<SkeletonGraphic>();

            // Each plays the animation named animation once, without looping, on track 0 of the
            // matching background skeleton.
            animBtn1.onClick.AddListener(() => { anim1.AnimationState.SetAnimation(0, "animation", false); });
            animBtn2.onClick.AddListener(() => { anim2.AnimationState.SetAnimation(0, "animation", false); });
            animBtn3.onClick.AddListener(() => { anim3.AnimationState.SetAnimation(0, "animation", false); });

            MakeButton();
        }

        void MakeButton()
        {
            for (int i = 0; i < btnList.Count;i++)
            {
                // Copied to a local so each lambda captures its own value instead of the shared
                // loop variable; for example, the first button opens course 1 and the fourth opens
                // course 4.
                int indexs = i + 1;
                btnList[i].onClick.AddListener(() => { OpenGame(indexs); });
            }
        }

        void ReturnHome()
        {
            SingletonMono<UIManager>.Current.ShowWindow<MainUIWindows>();
        }

        protected override void onOpen()
        {
            base.onOpen();
            SingletonMono<ConfigMgr>.Current.SetSessionId(2);

            foreach(var v in btnList)
            {
                Transform stars = v.transform.Find("star").transform;

                // Stars are looked up by the child names 1, 2 and 3 under each button's star
                // object.
                for(int i=1;i<4;i++)
                {
                    Image star = stars.transform.Find(i.ToString()).GetComponent<Image>();
                    startImage.Add(star);
                    star.SetGrayScale(true);
                }
            }

            // progressShow is called with the first package's id before courseList is read below.
            string pId = Client.Current.packageList[0].packageId;
            Client.Current.progressShow(pId);

            var dataList = Client.Current.courseList;

            for (int i = 0; i < dataList.Count; i++)
            {
                var json = dataList[i];
                // A point string that parses to any value except zero lights that star; a string
                // that is not an integer makes int.Parse throw.
                if (int.Parse(json.point1) != 0)
                {
                    startImage[i*3].SetGrayScale(false);
                }

                if (int.Parse(json.point2) != 0)
                {
                    startImage[i * 3 + 1].SetGrayScale(false);
                }

                if (int.Parse(json.point3) != 0)
                {
                    startImage[i * 3 + 2].SetGrayScale(false);
                }
            }

            for(int i=0;i<btnList.Count;i++)
            {
                // The || stops at the count check, so dataList[i] is read only when course i
                // exists; with 2 entries, buttons 3 and up stay gray.
                btnList[i].image.SetGrayScale(dataList.Count <= i || int.Parse(dataList[i].lockStatus) == 0);
            }
        }

        void OpenGame(int id)
        {
            var dataList = Client.Current.courseList;
            // id is 1-based, so id <= Count keeps dataList[id-1] in range, and only the exact
            // string "1" opens the course.
            if(id <= dataList.Count && dataList[id-1].lockStatus == "1")
            {
                // SelectItemWindow reads this id in its onOpen, so it has to be set before that
                // window is shown.
                ConfigMgr.Current.SetClassId(id);

                SingletonMono<UIManager>.Current.ShowWindow<SelectItemWindow>();
            }
        }
        
    }
}
