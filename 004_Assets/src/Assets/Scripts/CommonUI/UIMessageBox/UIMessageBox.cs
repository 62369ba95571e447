/*
 * A dialog with a title, a left and a right button, and a background mask. Awake wires the button
 * and mask clicks. SetMessage clears any content controller, sets the title, shows only the sides
 * listed in the button data and stores the callback. A button click hides the box, then reports
 * the pressed side to the callback. A mask click, when allowed, only hides the box.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Common;
using UnityEngine.Events;
using WelvaBex.GUI.Common.Alert.Type.Base;
using WelvaBex.GUI.Common.Alert.Type;
using WelvaBex.GUI.Common.Alert.Data;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;

namespace WelvaBex.GUI.Common.Alert
{
    public class UIMessageBox : MonoBehaviour
    {
        public Button btnLeft;
        public Button btnRight;
        public GameObject mask;
        public Text title;

        private MsgBoxBaseCtrl m_contentCtrl = null;

        public delegate void CloseHandler(MsgBoxBtnType btnType);
        private CloseHandler m_callBack;
        private bool m_valied = false;
        private bool m_clickEmptyClose = true;

        void Awake()
        {
            btnLeft = U3DUtil.GetComponentByName<Button>(gameObject, "Cancel", true);
            btnRight = U3DUtil.GetComponentByName<Button>(gameObject, "Confirm", true);
            title = U3DUtil.GetComponentByName<Text>(gameObject, "Text", false);
            mask = U3DUtil.GetObjByName(gameObject, "mask", false);

            // Clicks on the mask land outside the dialog's buttons. Those clicks close the box
            // only when clickEmptyClose was set.
            EventTriggerListener.Get(mask).OnClick = onMaskClicked;
            btnLeft.onClick.AddListener(onLeftClick);
            btnRight.onClick.AddListener(onRightClick);
            RectTransform maskRect = mask.GetComponent<RectTransform>();
            maskRect.anchoredPosition3D = Vector3.zero;
            maskRect.localScale = Vector3.one;
            // Centres the mask at unit scale and sizes it to the screen resolution, so it covers
            // the area around the dialog.
            maskRect.sizeDelta = new Vector2(Screen.currentResolution.width, Screen.currentResolution.height);
        }

        void onRightClick()
        {
            close();
            doHandler(MsgBoxBtnType.Right);
        }

        void onLeftClick()
        {
            close();
            doHandler(MsgBoxBtnType.Left);
        }

        void doHandler(MsgBoxBtnType btntype)
        {
            // The flag is cleared before the callback runs. If the callback calls SetMessage
            // again, the flag is set back to true and the new callback survives. Otherwise the
            // callback is dropped, so a later click cannot fire it a second time.
            m_valied = false;
            if (m_callBack != null) m_callBack(btntype);
            if (!m_valied) m_callBack = null;
        }

        void onMaskClicked(GameObject go)
        {
            // Closing through the mask calls no callback and leaves m_callBack in place.
            if (m_clickEmptyClose) close();
        }

        void close()
        {
            gameObject.SetActive(false);
        }

        private void setCommonData(MsgBoxData[] btns, CloseHandler callBack, bool clickEmptyClose)
        {
            // Both buttons are hidden first so that only the sides named in btns appear. A null
            // array shows no buttons, but the callback and flags are still stored. Duplicate
            // entries just show the same button again. Other types are ignored, and btnName and
            // btnSkin are not read here.
            btnLeft.gameObject.SetActive(false);
            btnRight.gameObject.SetActive(false);
            m_clickEmptyClose = clickEmptyClose;
            m_callBack = callBack;
            m_valied = true;

            if (btns == null)
            {
                return;
            }
            for (int i = 0; i < btns.Length; i++)
            {
                MsgBoxData data = btns[i];
                switch (data.btnType)
                {
                    case MsgBoxBtnType.Left:
                        btnLeft.gameObject.SetActive(true);
                        break;
                    case MsgBoxBtnType.Right:
                        btnRight.gameObject.SetActive(true);
                        break;
                    default:
                        break;
                }
            }


        }

        /// <summary>
        /// Loads the resource, instantiates it through Initialize and parents it under this box.
        /// Passing false to SetParent keeps the prefab's local position and scale.
        /// </summary>
        private GameObject getCtrlPrefab(ResId resId)
        {
            GameObject prefab = SingletonMono<ResManager>.Current
                .LoadAsset(resId)
                .Initialize();
            prefab.transform.SetParent(transform, false);
            return prefab;
        }

        public void SetMessage(string msg, MsgBoxData[] btns, CloseHandler callBack, bool clickEmptyClose = true)
        {
            clearContentCtrl();
            title.text = msg;
            setCommonData(btns, callBack, clickEmptyClose);
        }

        private void clearContentCtrl()
        {
            if (m_contentCtrl != null)
            {
                // Destroy takes effect later in the frame, while the field is cleared at once.
                Destroy(m_contentCtrl.gameObject);
                m_contentCtrl = null;
            }
        }
    }
}
