/*
 * Describes one message-box button: its label, the side it occupies and a skin resource that
 * defaults to ResId.mk(7, 1, 4). The static presets are built once, when the class is first
 * initialised, so their labels use the language strings current at that moment.
 */
using WelvaBex.Managers.Res;
using System.Text;
using WelvaBex.Cfg.Language;


namespace WelvaBex.GUI.Common.Alert.Data
{
    public class MsgBoxData
    {
        public string btnName;
        public MsgBoxBtnType btnType;
        //默认样式
        public ResId btnSkin = ResId.mk(7, 1, 4);

        public MsgBoxData(string name, MsgBoxBtnType type)
        {
            btnName = name;
            btnType = type;
        }

        public MsgBoxData(string name, MsgBoxBtnType type, ResId skin)
        {
            btnName = name;
            btnType = type;
            btnSkin = skin;
        }

        /// <summary>
        /// Cancel sits on the left with its own skin, and confirm sits on the right with the
        /// default skin.
        /// </summary>
        public static MsgBoxData[] BtnName_OK_Cancel = new MsgBoxData[] { new MsgBoxData(Singleton<LanguageMgr>.Current.GetString("MESSAGE_BOX_CANCEL_BTN_LABEL"), MsgBoxBtnType.Left, ResId.mk(7, 1, 7)),
       new MsgBoxData(Singleton<LanguageMgr>.Current.GetString("MESSAGE_BOX_SURE_BTN_LABEL"), MsgBoxBtnType.Right) };

        public static MsgBoxData[] BtnName_OK = new MsgBoxData[] { new  MsgBoxData(Singleton<LanguageMgr>.Current.GetString("MESSAGE_BOX_SURE_BTN_LABEL"), MsgBoxBtnType.Right) };
    }
}
