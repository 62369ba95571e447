/*
 * Base for message-box content: Awake finds the child Text named "Content", and SetMessage writes
 * to it. Overrides of Awake must call base.Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.GUI.Common.Alert.Type.Base {
    public class MsgBoxBaseCtrl : MonoBehaviour {

        public Text contentMsg;
        
        protected virtual void Awake()
        {
            contentMsg = U3DUtil.GetComponentByName<Text>(gameObject, "Content", false);
        }

        public virtual void SetMessage(string value)
        {
            contentMsg.text = value;
        }
    }
}
