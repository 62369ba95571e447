/*
 * Lists videos by lesson. On each open it clears the list, loads progress for the first package,
 * and for each of the first 12 courses requests that course's videos. A course with videos gets a
 * block holding one button per video. Clicking a button opens VideoManagerWindows with that video
 * and return type 0, which leads back here.
 */
using KidsGame;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.Time;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace WelvaBex.Login
{
    /// <summary>
    /// 音频界面
    /// </summary>
    public class VideoPlayWindows : UIBaseWindow
    {
        private Button returnBtn;
        private Image bgc;
        private GameObject centerList;




        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk((int)ResCat.Prefab, 2, 8));
        }

        protected override void onOpen()
        {
            base.onOpen();

            FunctionExtra.ClearChild(centerList.transform);
            // Expects at least one package and at least 12 entries in courseList.
            string pid = Client.Current.packageList[0].packageId;

            Client.Current.progressShow(pid);
            for (int i = 0; i < 12; i++)
            {
                var course = Client.Current.courseList[i];
                string progressId = Client.Current.FindOrNewProgressId(course.progressId, course.courseId);
                // videoList is read right after this call, so each pass relies on it holding this
                // course's videos.
                Client.Current.progressVideos(1, progressId);
                if (Client.Current.videoList.Count > 0)
                {
                    var head = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk((int)ResCat.Prefab, 1, 18)));
                    // The block grows 180 units per full row of four videos, so 9 videos give 300
                    // + 2 * 180 = 660.
                    head.GetComponent<RectTransform>().sizeDelta = new Vector2(1300, 300 + Client.Current.videoList.Count / 4 * 180);
                    var content = head.transform.Find("c");
                    foreach (VideoInfo info in Client.Current.videoList)
                    {
                        GameObject obj = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk((int)ResCat.Prefab, 1, 17)));
                        // Copies the loop variable so each button's delegate keeps its own video.
                        var _info = info;
                        obj.GetComponent<Button>().onClick.AddListener(
                            delegate { this.PlayVideo(_info); });
                        FunctionExtra.AddChildAndReset(content.transform, obj);
                    }
                    // The heading shows the lesson number, counting from 1.
                    head.transform.Find("t/t/Text").GetComponent<Text>().text = "第" + (i + 1) + "课";
                    FunctionExtra.AddChildAndReset(centerList.transform, head);
                }
            }
        }

        private void PlayVideo(VideoInfo info)
        {
            UIManager.Current.ShowWindow<VideoManagerWindows>().PlayVideo(info, 0);
            ConfigMgr.SetBg(false);
        }



        protected override void update()
        {
            base.update();
        }

        protected override void initUI()
        {
            base.initUI();

            returnBtn = window.GetObjByPath("closeBtn").GetComponent<Button>();
            // Closing goes back to the main UI window.
            returnBtn.onClick.AddListener(delegate
            {
                UIManager.Current.ShowWindow<MainUIWindows>();
            });

            centerList = window.GetObjByPath("Scroll View/Viewport/Content");
        }
    }
}
