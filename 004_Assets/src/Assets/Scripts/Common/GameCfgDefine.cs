namespace WelvaBex
{
    /// <summary>
    /// 游戏配置定义
    /// </summary>
    public static class GameCfgDefine
    {
        /// <summary>
        /// 游戏运行环境
        /// </summary>
        public enum GameMode
        {
            Editor,
            Phone,
        }
    }
}
