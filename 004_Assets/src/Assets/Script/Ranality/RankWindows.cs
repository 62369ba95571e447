/*
 * Ranking window. InitWindow loads layout 2,2,8. initUI caches the friend list content root, the
 * two page buttons and the honor and self-rank texts, then wires the buttons. pg1 calls
 * OpenFriendList and pg2 calls OpenServiceList.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Managers.UI;
using WelvaBex.Managers.Res;
using Cafe.NetPacket;
using Cafe;
using Cafe.Model;


public class RankWindows : UIBaseWindow
{
    private Text honorNumber;
    private GameObject FriendRankList;
    private GameObject ServiceRankList;
    private Text number;
    private Button closeBtn;
    private Button pg1;
    private Button pg2;
    public override void InitWindow()
    {
        base.InitWindow();
        doInitWindow(ResId.mk(2,2,8));
    }

    protected override void initUI()
    {
        base.initUI();
        FriendRankList =window.GetObjByPath("FriendRankList/Viewport/Content");
        pg1 = window.GetObjByPath("pg1").GetComponent<Button>();
        pg2 = window.GetObjByPath("pg2").GetComponent<Button>();
        honorNumber = window.GetObjByPath("Honor/honorNumber").GetComponent<Text>();
        number = window.GetObjByPath("info/selfRank/t").GetComponent<Text>();
        // Called last, because it adds listeners to pg1 and pg2, which are looked up just above.
        MakeButton();
    }

    private void MakeButton()
    {
        pg1.onClick.AddListener(OpenFriendList);
        pg2.onClick.AddListener(OpenServiceList);
    }

    /// <summary>
    /// Bound to the pg1 button by MakeButton.
    /// </summary>
    private void OpenFriendList()
    {
        
    }
    
    /// <summary>
    /// Bound to the pg2 button by MakeButton.
    /// </summary>
    private void OpenServiceList()
    {
        
    }
    
}
