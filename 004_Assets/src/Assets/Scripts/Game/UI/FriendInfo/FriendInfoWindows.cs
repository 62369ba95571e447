/*
 * A window that shows a friend's name and lets the player delete the friend. InitWindow loads the
 * layout, initUI finds the name label and the delete button, and meakUI fills in the role found
 * for an id. An unknown id leaves the previous name and role in place. meakUI must have found a
 * role before delete is pressed, because the callback uses currentRole directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Cafe;
using Cafe.Model;
using WelvaBex.Managers.Res;
using WelvaBex.Common;
using Common.Constants;
using WelvaBex.GUI.Common.FlyTip;
using WelvaBex.Managers.UI;
using WelvaBex.GUI.Common.Alert;
using WelvaBex.GUI.Common.Alert.Data;

namespace Landemex.UI {
    public class FriendInfoWindows : global::WelvaBex.Managers.UI.UIBaseWindow
    {
        private Text name;
        private Button delete;
        private Role currentRole;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(2,2,4));
        }

        protected override void initUI()
        {
            base.initUI();
            name = window.GetObjByPath("name").GetComponent<Text>();
            delete = window.GetObjByPath("delete").GetComponent<Button>();
            MakeButton();
        }

        public void meakUI(RoleID id)
        {
            Role role = RoleSystem.GetRole(id);
            if (role != null)
            {
                currentRole = role;
                name.text = role.Name;
            }
        }

        private void MakeButton()
        {
            delete.onClick.AddListener(DeleteClick);          
        }

        private void DeleteClick()
        {
            // Here "是" is on the left and "否" is on the right, the reverse of the shared preset
            // where the right button confirms. The callback branches on side, not on label.
            MsgBoxData[] datas = new MsgBoxData[] { new MsgBoxData("是", MsgBoxBtnType.Left), new MsgBoxData("否", MsgBoxBtnType.Right) };
            // Passing true lets a mask click close the box without calling this callback, so
            // nothing is sent.
            SingletonMono<UIManager>.Current.ShowMessageBox("是否删除好友?", datas, (MsgBoxBtnType type) => {
                if (type == MsgBoxBtnType.Right)
                {
                    close();
                }
                else
                {
                    // Choosing the left button sends the removal request with the role id cast to
                    // uint. The window stays open.
                    Net.Send(new Cafe.NetPacket.del_friend_req((uint)currentRole.Id));
                }
            }, true, WindowLayer.TopMost);
        }
    }
}
