namespace WelvaBex.GUI.Common.Alert
{
    /// <summary>
    /// 消息框按钮: 左(取消) 右(确定)
    /// </summary>
    public enum MsgBoxBtnType
    {
        Left,
        Right,
    }
}
