/*
 * Drives the main lobby screen. On open it hides the popups, looks for a reward mail to present,
 * updates the new-mail marker and sets the avatar and role background from the client's player
 * info. Mail state comes from requests on Client.Current followed by reads of its mailInfoList,
 * and update re-checks for unread mail every three seconds. Reward mails are shown by openCenter2
 * and claimed and deleted by GetGift. Closing the claimed page runs CheckMail again to look for
 * the next one.
 */
using KidsGame;
using WelvaBex.Managers;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using Landemex.UI;
using Landemex.Vo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace WelvaBex.Login
{
    public class MainUIWindows : UIBaseWindow
    {

        private GameObject bg;
        private GameObject center1;
        private GameObject center2;
        private GameObject classPop;
        private GameObject mailUI;
        private GameObject mailCenter;
        private Button course;
        private Button mail;
        private Button info;
        private Button openVideo;

        private Image newTips;

        private Button class1;
        private Button class2;
        private Button classClose;

        private Button mailClose;
        private Button clearMail;

        private Button getGift;
        private GameObject giftPage;
        private Image star;
        private Button giftEnd;
        private Text giftText;
        private Text giftForm;
        private Image icon;

        private GameObject help;
        private Button closeHelp;

        private Button story;
        private Button practice;

        private GameObject s1;
        private GameObject s2;

        public ServerCfg SelectServer { get; set; }

        private MailInfo currGiftMail;

        /// <summary>
        /// Seconds since the last unread-mail poll; update resets it to 0 once it passes 3.
        /// </summary>
        private float checkTime;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(UIType.kUIWindow, 2, 11));
        }

        protected override void initUI()
        {
            base.initUI();
            bg = window.GetObjByPath("bg");
            center1 = window.GetObjByPath("center1");
            center2 = window.GetObjByPath("center2");
            classPop = window.GetObjByPath("classPop");

            course = window.GetObjByPath("center1/class").GetComponent<Button>();
            info = window.GetObjByPath("center1/info").GetComponent<Button>();
            mail = window.GetObjByPath("center1/mail").GetComponent<Button>();
            newTips = window.GetObjByPath("center1/mail/new").GetComponent<Image>();
            // class1 and class2 take the Button from a child of their node rather than from the
            // node itself.
            class1 = window.GetObjByPath("classPop/center/class1").GetComponentInChildren<Button>();
            class2 = window.GetObjByPath("classPop/center/class2").GetComponentInChildren<Button>();
            classClose = window.GetObjByPath("classPop/center/close").GetComponent<Button>();

            mailUI = window.GetObjByPath("mail");
            clearMail = window.GetObjByPath("mail/bg/delect").GetComponent<Button>();
            mailClose = window.GetObjByPath("mail/bg/close").GetComponent<Button>();
            mailCenter = window.GetObjByPath("mail/Scroll View/Viewport/Content");

            openVideo = window.GetObjByPath("center1/video").GetComponent<Button>();

            getGift = window.GetObjByPath("center2/gift").GetComponent<Button>();
            giftPage = window.GetObjByPath("center2/c");
            star = window.GetObjByPath("center2/c/star").GetComponent<Image>();
            giftEnd = window.GetObjByPath("center2/c/end").GetComponent<Button>();
            giftText = window.GetObjByPath("center2/c/text1").GetComponent<Text>();
            giftForm = window.GetObjByPath("center2/c/text2").GetComponent<Text>();

            // The reward panel starts hidden, and openCenter2 is what shows it once a reward mail
            // is found.
            center2.SetActive(false);
            // Closing the claimed-gift page also re-runs CheckMail, so another reward mail in the
            // refreshed list is presented straight away.
            giftEnd.onClick.AddListener(CloseCenter);

            icon = window.GetObjByPath("center1/info/c/c").GetComponent<Image>();

            help = window.GetObjByPath("help");
            // s1 and s2 are the two role backgrounds that onOpen toggles by roleId.
            s1 = window.GetObjByPath("bg/s2");
            s2 = window.GetObjByPath("bg/s1");
            closeHelp = window.GetObjByPath("help/close").GetComponent<Button>();
            story = window.GetObjByPath("center1/story").GetComponent<Button>();
            practice = window.GetObjByPath("center1/practice").GetComponent<Button>();

            closeHelp.onClick.AddListener(() =>
            {
                help.SetActive(false);
            });

            // Story and practice both open the same help panel, which is hidden again by its own
            // close button or by CloseAllUI.
            story.onClick.AddListener(() =>
            {
                help.SetActive(true);
            });

            practice.onClick.AddListener(() =>
            {
                help.SetActive(true);
            });

            openVideo.onClick.AddListener(() =>
            {
                SingletonMono<UIManager>.Current.ShowWindow<VideoPlayWindows>();
            });

            MakeButton();





        }

        /// <summary>
        /// Hides the mail list, class popup, reward panel and help. onOpen, CloseCenter,
        /// OpenClassPop and OpenMail call this before showing anything, so earlier popups do not
        /// stay on top.
        /// </summary>
        private void CloseAllUI()
        {
            mailUI.SetActive(false);
            classPop.SetActive(false);
            center2.SetActive(false);
            help.SetActive(false);
        }

        private void CloseCenter()
        {
            CloseAllUI();
            CheckMail();
        }

        protected override void onOpen()
        {
            base.onOpen();
            // Order matters: CloseAllUI first hides any panel left from a previous visit, then
            // CheckMail may reopen the reward panel, so swapping them would hide a freshly found
            // reward.
            CloseAllUI();
            CheckMail();
            CheckNewMail();

            var client = Client.Current;
            // Requests player center data with the student, class and organization ids before the
            // avatar and roleId checks below.
            client.playerCenter(client.affiliationInfo.studentId, client.affiliationInfo.classId, client.affiliationInfo.organizationId);
            // Without an avatar URL a built-in sprite is used: roleId "1" loads group sprite 5 and
            // any other roleId loads sprite 4. With a URL the avatar is downloaded by
            // SetResultImage as a coroutine.
            if (KidsGame.Client.Current.playerInfo.avatar == string.Empty)
            {
                if (KidsGame.Client.Current.playerInfo.roleId == "1")
                {
                    this.icon.sprite = SingletonMono<ResManager>.Current.LoadSprite(ResId.mk(UIType.kUIGroup, 1, 5));
                }
                else
                {
                    this.icon.sprite = SingletonMono<ResManager>.Current.LoadSprite(ResId.mk(UIType.kUIGroup, 1, 4));
                }

            }
            else
            {
                window.StartCoroutine(SetResultImage(icon, KidsGame.Client.Current.playerInfo.avatar));
            }

            // roleId "1" shows s1 and hides s2, and any other value does the reverse; LoginLayer
            // writes this roleId from the role the player picked.
            if (KidsGame.Client.Current.playerInfo.roleId == "1")
            {
                s1.SetActive(true);
                s2.SetActive(false);
            }
            else
            {
                s1.SetActive(false);
                s2.SetActive(true);
            }
        }

        /// <summary>
        /// Hides the marker first, then shows it if at least one mail has type "1" and status "0",
        /// so it clears once no such mail remains and stays hidden on an empty list. The list is
        /// read right after the request, so the check uses whatever mailInfoList the client holds
        /// at that moment.
        /// </summary>
        private void CheckNewMail()
        {
            Client.Current.mailList(Client.Current.affiliationInfo.studentId, 1);
            var mails = Client.Current.mailInfoList;
            newTips.gameObject.SetActive(false);
            foreach (var item in mails)
            {
                if (item.mailType == "1"
                    && item.mailStatus == "0")
                {
                    newTips.gameObject.SetActive(true);
                    break;
                }
            }
        }

        /// <summary>
        /// Requests the reward mail list and presents only the first mail of type "2"; further
        /// reward mails wait until this one's page is closed and CloseCenter runs again. With no
        /// type-2 mail the reward panel is left as it was.
        /// </summary>
        private void CheckMail()
        {
            Client.Current.mailRewardList(Client.Current.affiliationInfo.studentId);
            var mails = Client.Current.mailInfoList;
            foreach (var item in mails)
            {
                if (item.mailType == "2")
                {
                    openCenter2(item);
                    break;
                }
            }
        }



        /// <summary>
        /// Shows the reward panel for one mail with the claim button visible and the claimed page
        /// hidden, downloads the star image from mailInfo.url, and fills the text from content and
        /// a sentence built around fromName.
        /// </summary>
        protected void openCenter2(MailInfo mailInfo)
        {
            center2.SetActive(true);
            currGiftMail = mailInfo;
            // Old listeners are removed first; otherwise each reopening would add another handler
            // and one click would run GetGift for every mail shown before.
            getGift.onClick.RemoveAllListeners();
            getGift.onClick.AddListener(() => GetGift(mailInfo));
            getGift.gameObject.SetActive(true);
            giftPage.SetActive(false);

            window.StartCoroutine(SetResultImage(star, mailInfo.url));

            giftText.text = mailInfo.content;
            giftForm.text = "由于你的杰出表现获得了来自" + mailInfo.fromName + "老师的奖励哦";
        }

        protected override void update()
        {
            base.update();

            // Example: at 60 fps checkTime passes 3.0 after about 181 frames; it is then set to 0
            // rather than reduced by 3, so the overshoot is dropped and polls land slightly more
            // than three seconds apart.
            checkTime += Time.deltaTime;
            if (checkTime > 3.0f)
            {
                checkTime = 0;
                CheckNewMail();
            }
        }

        /// <summary>
        /// Claims the reward, then deletes the mail, and swaps the claim button for the claimed
        /// page, whose end button leads to CloseCenter.
        /// </summary>
        private void GetGift(MailInfo mialInfo)
        {
            Client.Current.receiveMailReward(mialInfo.mailId);
            Client.Current.mailDel(mialInfo.mailId);
            getGift.gameObject.SetActive(false);
            giftPage.SetActive(true);
        }

        /// <summary>
        /// Wires the main buttons once from initUI; calling it again would stack duplicate
        /// handlers. Both the mail close button and the delete button only hide panels through
        /// CloseAllUI.
        /// </summary>
        protected void MakeButton()
        {
            course.onClick.AddListener(OpenClassPop);
            classClose.onClick.AddListener(() => { classPop.SetActive(false); });
            class2.onClick.AddListener(OpenSelectClass);
            info.onClick.AddListener(() => 
            {
                SingletonMono<UIManager>.Current.ShowWindow<PlayerInfoWindow>();
            });
            mail.onClick.AddListener(OpenMail);
            mailClose.onClick.AddListener(CloseAllUI);
            clearMail.onClick.AddListener(CloseAllUI);
        }

        private void OpenClassPop()
        {
            CloseAllUI();
            classPop.SetActive(true);
        }

        /// <summary>
        /// Rebuilds the mail list from scratch. Existing rows under the scroll content are cleared
        /// first so reopening does not duplicate them. Then one row prefab (window resource 1, 10)
        /// with a MailView is created for each mail of type "1", and mails of type "2" are left
        /// out.
        /// </summary>
        private void OpenMail()
        {
            CloseAllUI();
            FunctionExtra.ClearChild(mailCenter.transform);

            Client.Current.mailList(Client.Current.affiliationInfo.studentId, 1);
            var mails = Client.Current.mailInfoList;
            foreach (var item in mails)
            {
                if (item.mailType == "1")
                {
                    GameObject obj = Object.Instantiate(SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(UIType.kUIWindow, 1, 10)));
                    MailView view = obj.AddComponent<MailView>();
                    view.SetInfo(item);
                    FunctionExtra.AddChildAndReset(mailCenter.transform, obj);
                }
            }


            mailUI.SetActive(true);
        }

        protected void OpenSelectClass()
        {
            SingletonMono<UIManager>.Current.ShowWindow<Landemex.UI.SelectClassWindow>();
        }



        /// <summary>
        /// Downloads an image with WWW and, once the request is done, turns the texture into a
        /// sprite covering the whole texture with its pivot at the bottom-left corner. The image
        /// colour is set to opaque white whenever the request is done, even if no texture came
        /// back.
        /// </summary>
        private IEnumerator SetResultImage(Image image, string url)
        {
            var www = new WWW(url);
            yield return www;

            if (www.isDone)
            {
                Texture2D texture = www.texture;
                if (texture != null)
                {
                    image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                }

                image.color = new Color(1, 1, 1, 1);
            }
        }

    }
}
