/*
 * Encyclopedia window with five hero icons: picking one highlights its icon, shows that hero's
 * description from HeroSystem, and sets a skill icon and skill text for it. Icon2 is filled from
 * the same paths as Icon1, so both arrays hold the same five buttons and each click runs TgClick
 * and then GkClick with the same index. Opening the window always selects the first hero.
 */
using UnityEngine;
using UnityEngine.UI;
using Cafe.Model;
using Cafe;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;

public class BaikeWindows : UIBaseWindow
{
    //特工
    GameObject Tegong;

    Button[] Icon1 = new Button[5];
    Button[] Icon2 = new Button[5];

    Image Image1;

    Text introduce;
    Image introduceIcon;
    Text introduce2;

    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(2, 2, 11));
    }

    protected override void initUI()
    {
        base.initUI();

        Tegong = window.GetObjByPath("bg3/Tegong");

        Image1 = window.GetObjByPath("bg4/Image1").GetComponent<Image>();

        for (int i = 0; i < 5; i++)
        {
            // Paths are 1-based, so TegongIcon1 lands in slot 0.
            Icon1[i] = window.GetObjByPath("bg3/Tegong/Viewport/Content/TegongIcon" + (i + 1)).GetComponent<Button>();
        }
        for (int i = 0; i < 5; i++)
        {
            Icon2[i] = window.GetObjByPath("bg3/Tegong/Viewport/Content/TegongIcon" + (i + 1)).GetComponent<Button>();
        }

        introduce = window.GetObjByPath("bg4/Text1").GetComponent<Text>();
        introduceIcon = window.GetObjByPath("bg4/Image/Image").GetComponent<Image>();
        introduce2 = window.GetObjByPath("bg4/Image/Text").GetComponent<Text>();

        Tegong.SetActive(true);

        makeButton();
    }

    protected override void onOpen()
    {
        base.onOpen();
        
        TgClick(0);
    }

    private void makeButton()
    {
        // Each index is written out here, so these lambdas capture no loop variable.
        Icon1[0].onClick.AddListener(() =>
        {
            TgClick(0);
        });
        Icon1[1].onClick.AddListener(() =>
        {
            TgClick(1);
        });
        Icon1[2].onClick.AddListener(() =>
        {
            TgClick(2);
        });
        Icon1[3].onClick.AddListener(() =>
        {
            TgClick(3);
        });
        Icon1[4].onClick.AddListener(() =>
        {
            TgClick(4);
        });
        for (int i = 0; i < 5; i++)
        {
            // The copy is needed because a for loop has one shared variable; without it every
            // listener would see 5 after the loop ends.
            int index = i;
            Icon2[i].onClick.AddListener(() =>
            {
                GkClick(index);
            });
        }
    }

    private void TgClick(int i)
    {
        // The loop resets every icon's first child colour, so exactly one icon is highlighted when
        // i is in 0–4 and none otherwise.
        for (int j = 0; j < Icon1.Length; j++)
        {
            if (i != j)
            {
                // Unselected icons get white; the selected one gets 255·0.047≈12, 255·0.969≈247
                // and 255, i.e. colour (12, 247, 255)/255.
                Icon1[j].transform.GetChild(0).GetComponent<Image>().color = new Color(Mathf.RoundToInt(255 * 1) / 255.0f, Mathf.RoundToInt(255 * 1) / 255.0f, Mathf.RoundToInt(255 * 1) / 255.0f);
            }
            else
            {
                Icon1[j].transform.GetChild(0).GetComponent<Image>().color = new Color(Mathf.RoundToInt(255 * 0.0470588241f) / 255.0f, Mathf.RoundToInt(255 * 0.968627453f) / 255.0f, Mathf.RoundToInt(255 * 1) / 255.0f);
            }
        }
        // Hero ids start at 1, so index 0 asks for HeroID 1.
        introduce.text = GameSystem.Singleton<HeroSystem>.Current.GetHeroInfo((HeroID)(i + 1)).Desc;
        // Indexes outside 0–4 have no case, leaving the previous icon and skill text in place.
        switch (i)
        {
            case 0:
                introduceIcon.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 6, 12));
                introduce2.text = "飞速：飞侠在接下来的10秒里获得100%的移速加成";
                break;
            case 1:
                introduceIcon.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 6, 11));
                introduce2.text = "冰狱：冰女对技能范围内的所有敌人造成冰冻1.5秒";
                break;
            case 2:
                introduceIcon.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 6, 13));
                introduce2.text = "猛击：流氓对技能范围内最近的敌人造成晕眩2.5秒";
                break;
            case 3:
                introduceIcon.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 6, 15));
                introduce2.text = "遁甲：忍者在接下来的5秒内，移速提升50%且可穿越地形";
                break;
            case 4:
                introduceIcon.sprite = ResManager.Current.LoadAsset<Sprite>(ResId.mk(4, 6, 14));
                introduce2.text = "隐蔽：侦探在10秒内获得隐身效果，且可查看到埋放在地上的道具";
                break;
        }
    }
    private void GkClick(int i)
    {
        switch (i)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
        }
    }
}
