/*
 * Plain message-box content that keeps the base behaviour unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.GUI.Common.Alert.Type.Base;

namespace WelvaBex.GUI.Common.Alert.Type {
    public class MsgBoxNormalCtrl : MsgBoxBaseCtrl
    {

    }
}
