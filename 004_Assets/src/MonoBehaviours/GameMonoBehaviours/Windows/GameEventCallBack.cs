/// <summary>
/// 登录/重连流程中的全局标记
/// </summary>
public static class GameEventCallBack
{
    //重连状态
    public static int ReConnected;

    public static class EventCallBack
    {
        /// <summary>
        /// Static like every field here, so it keeps its value until something assigns it again.
        /// </summary>
        public static bool IsFirstLogin;
        //剩余触发时间(秒)
        public static float IsTriggerTime;
    }
}
