/*
 * Names the three pages the friend window can show.
 */
namespace Landemex.UI
{
    /// <summary>
    /// 好友界面的分页
    /// </summary>
    public enum Friendpage
    {
        mainPage,
        addFriend,
        applyList,
    }
}
