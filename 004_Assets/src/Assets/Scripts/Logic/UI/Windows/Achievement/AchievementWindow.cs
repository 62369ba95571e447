/*
 * Achievement window that fills a scrolling list with one widget per achievement, showing name,
 * description, progress and rewards, and a claim button whose look depends on whether the
 * achievement is already owned, complete or still in progress. initUI looks up the child objects,
 * wires the two tab buttons and opens the first page; onOpen listens for AchievementChange, which
 * redraws the page, and asks the server for achievement data. Claiming sends an award request with
 * the achievement id.
 */
using UnityEngine;
using UnityEngine.UI;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;


public class AchievementWindows : UIBaseWindow
{
    //同好
    GameObject Hz;
    //荣耀
    GameObject Xs;

    Button bt1;
    Button bt2;

    Text HzCount;

    GameObject Badge;
    GameObject BadgeIconList;

    GameObject ClueIconList;

    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(2, 2, 9));
    }
    protected override void onOpen()
    {
        base.onOpen();
        
        //监听GM测试成就信息返回
        GameEvent.Listen(EventID.AchievementChange, SetAchievementState);
        Net.Send(new Cafe.NetPacket.C2S_ACHIEVEMENT_FET());
    }

    
    protected override void initUI()
    {
        base.initUI();

        Hz = window.GetObjByPath("Hz");
        Xs = window.GetObjByPath("Xs");

        bt1 = window.GetObjByPath("bt1").GetComponent<Button>();
        bt2 = window.GetObjByPath("bt2").GetComponent<Button>();

        HzCount = window.GetObjByPath("Hz/Title1/HzCount").GetComponent<Text>();

        Badge = window.GetObjByPath("Hz/Badge");
        BadgeIconList = window.GetObjByPath("Hz/Badge/Viewport/BadgeIconList");

        ClueIconList = window.GetObjByPath("Xs/ClueIcon/Viewport/ClueIconList");

        MakeButton();

        OpenHz();
    }

    private void SetAchievementState(GameEvent e)
    {
        SetHZPage();
    }

    private void MakeButton()
    {
        bt1.onClick.AddListener(Bt1Click);
        bt2.onClick.AddListener(Bt2Click);
    }

    private void OpenHz()
    {
        Hz.SetActive(true);
        Xs.SetActive(false);

        SetHZPage();
    }

    private void SetHZPage()
    {
        HzCount.text = "11/15";

        Achievement[] achievements = GameSystem.Singleton<AchievementSystem>.Current.GetAchievements();

        // 清理上一个标签的道具
        FunctionExtra.ClearChild(BadgeIconList.transform);

        foreach (Achievement ach in achievements)
        {
            var temAchv = ach;
            var ach_widget = GameObject.Instantiate(ResManager.Current.LoadPrefab(ResId.mk(2, 1, 9)));
            if (ach_widget != null)
            {
                var renderer = ach_widget.transform.Find("icon").GetComponent<Image>();
                renderer.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 3, (temAchv.Icon).ToInt32()));

                ach_widget.transform.Find("name").GetComponent<Text>().text = temAchv.Name;//名字
                ach_widget.transform.Find("info").GetComponent<Text>().text = temAchv.Desc;//介绍
                // Progress is read per id from AchievementSystem and shown as current/target, e.g.
                // 3 of 5 reads "3/5".
                int curValue = GameSystem.Singleton<AchievementSystem>.Current.GetAchievementValue(temAchv.Id);
                ach_widget.transform.Find("value").GetComponent<Text>().text = curValue + "/" + temAchv.Value;//值
                ach_widget.transform.Find("reward/1/t").GetComponent<Text>().text = temAchv.Money.ToString();//币
                ach_widget.transform.Find("reward/3/t").GetComponent<Text>().text = temAchv.Honor.ToString();//达菲币

                var interactiveBtn = ach_widget.transform.Find("interactive").GetComponent<Button>();
                //未领取、 未完成、已领取
                if(GameSystem.Singleton<AchievementSystem>.Current.HasAchievement(temAchv.Id))
                {
                    interactiveBtn.image.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 26, 18));
                }
                else
                {
                    if (curValue == temAchv.Value)
                    {
                        //可领
                        interactiveBtn.image.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 26, 19));
                        // The delegate captures temAchv, so each widget's button claims its own
                        // achievement; the button hides itself at once, and the list only changes
                        // again when an AchievementChange event arrives.
                        interactiveBtn.onClick.AddListener(delegate ()
                        {
                            interactiveBtn.gameObject.SetActive(false);
                            GetAward((ushort)temAchv.Id);
                        });
                    }
                    else
                    {
                        //未完成
                        interactiveBtn.image.sprite = ResManager.Current.LoadSprite(ResId.mk(4, 26, 20));
                    }
                }




              FunctionExtra.AddChildAndReset(BadgeIconList.transform, ach_widget);
            }
        }
    }

    /// <summary>
    /// The id arrives already narrowed to ushort by the caller, so only its low 16 bits reach the
    /// packet.
    /// </summary>
    private void GetAward(ushort id)
    {
        Net.Send(new Cafe.NetPacket.C2S_ACHIEVEMENT_AWARD(id));
    }

    private void Bt1Click()
    {

    }

    private void Bt2Click()
    {

    }
}
