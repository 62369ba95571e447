namespace Landemex.UI
{
    /// <summary>
    /// 战斗界面玩法: 按关卡类型(type / 100) 2 五人, 3 六人, 4 单人
    /// </summary>
    public enum FightUIType
    {
        One,
        Five,
        Six,
    }
}
