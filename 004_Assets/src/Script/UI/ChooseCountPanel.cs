/*
 * A modal window where the player picks a quantity, optionally tied to an item cost. initUI
 * attaches MsgBoxChooseCountCtrl to the "Panel" child, so SetMessage works only after initUI has
 * run. Confirm checks the cost with ConsumeMgr, hands the chosen count to CallBack once and
 * closes. The control clamps the value to Min..Max and shows the total cost against the amount
 * owned.
 */
using Cafe.GameCfgDefine;
using WelvaBex.Common;
using WelvaBex.Managers.Consume;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using GARROLIX.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex.GUI
{
    public class ChooseCountPanel : UIBaseWindow
    {
        MsgBoxChooseCountCtrl m_ctrl;

        /// <summary>
        /// Receives the chosen count. It is cleared after one call, so a reused panel needs a new
        /// callback to be assigned.
        /// </summary>
        public Action<int> CallBack;

        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk((int)ResType.UI, 3, (int)SubNode.ChooseCount));
        }

        protected override void initUI()
        {
            base.initUI();
            GameObject objPanel = window.GetObjByName("Panel");
            m_ctrl = objPanel.AddComponent<MsgBoxChooseCountCtrl>();
            var btn = window.GetUIByPath<Button>("SelectBtn/Confirm");
            btn.onClick.AddListener(onConfirm);
            btn = window.GetUIByPath<Button>("SelectBtn/Cancel");
            btn.onClick.AddListener(close);
        }

        private void onConfirm()
        {
            // ItemId 0 means the choice costs nothing. Otherwise, if CheckCost returns false, the
            // panel stays open and no callback runs.
            if (m_ctrl.ItemId == 0 || Singleton<ConsumeMgr>.Current.CheckCost((int)m_ctrl.ItemId, m_ctrl.CurrentCost))
            {
                if (CallBack != null)
                {
                    CallBack(m_ctrl.CurrentValue);
                    CallBack = null;
                }
                close();
            }
        }

        /// <summary>
        /// Min and Max are set before CurrentValue because the setter clamps against them; for
        /// example, defaultValue 150 with max 99 becomes 99. SetItem runs last since it writes the
        /// value into the input and refreshes the cost. count is the cost per unit.
        /// </summary>
        public void SetMessage(string msg, uint item = 0, uint count = 1, int defaultValue = 1, int min = 1, int max = 99)
        {
            m_ctrl.Min = min;
            m_ctrl.Max = max;
            m_ctrl.CurrentValue = defaultValue;
            m_ctrl.SetMessage(msg);
            m_ctrl.SetItem(item, count);
        }
    }

    public class MsgBoxChooseCountCtrl : MonoBehaviour
    {
        public Button addBtb;
        public Button reduceBtn;
        public InputField inputField;
        public Image icon;
        public Text needText;
        public GameObject need;
        public Text contentMsg;
        private int m_curValue;
        int m_itemId;
        int m_itemCount;

        void Awake()
        {
            contentMsg = U3DUtil.GetComponentByPath<Text>(gameObject, "Content");
            inputField = U3DUtil.GetComponentByPath<InputField>(gameObject, "InputPanel/InputField");
            need = U3DUtil.GetObjByPath(gameObject, "Need");
            icon = U3DUtil.GetComponentByPath<Image>(gameObject, "Need/Icon");
            needText = U3DUtil.GetComponentByPath<Text>(gameObject, "Need/NeedText");
            addBtb = U3DUtil.GetComponentByPath<Button>(gameObject, "InputPanel/Add");
            reduceBtn = U3DUtil.GetComponentByPath<Button>(gameObject, "InputPanel/Reduce");
            //---------------绑定事件监听------------------
            inputField.onValueChanged.AddListener(onChange);
            addBtb.onClick.AddListener(onAdd);
            reduceBtn.onClick.AddListener(onReduce);
            //--------------------------------------------
        }

        public virtual void SetMessage(string value)
        {
            contentMsg.text = value;
        }

        /// <summary>
        /// Writing inputField.text raises onValueChanged again, and the equality check ends that
        /// nested call. For example, typing 150 with Max 99 stores 99 and writes "99", and the
        /// nested call sees 99 equal to CurrentValue and returns. Empty input resets to Min.
        /// Non-numeric input is only logged.
        /// </summary>
        void onChange(string value)
        {
            int t;
            if (CStrUtil.isNumberic(value, out t))
            {
                if (t == CurrentValue)
                {
                    return;
                }
                CurrentValue = t;
                inputField.text = CurrentValue.ToString();
            }
            else if (string.IsNullOrEmpty(value))
            {
                CurrentValue = Min;
                inputField.text = CurrentValue.ToString();
            }
            else
            {
                Loger.LogError("输入的非数字");
            }
            checkNeed();
        }

        void onReduce()
        {
            // The setter clamps the result, so pressing reduce at Min leaves the value unchanged,
            // and add behaves the same at Max.
            CurrentValue--;
            inputField.text = CurrentValue.ToString();
            checkNeed();
        }

        void onAdd()
        {
            CurrentValue++;
            inputField.text = CurrentValue.ToString();
            checkNeed();
        }

        public int Min
        {
            get;
            set;
        }
        public int Max
        {
            get;
            set;
        }
        public int DefaultValue
        {
            get;
            set;
        }

        public int CurrentValue
        {
            get { return m_curValue; }
            set
            {
                // Nested conditional: values above Max become Max, values below Min become Min,
                // and anything else is kept.
                m_curValue = value > Max ? Max : value < Min ? Min : value;
            }
        }

        public int CurrentCost
        {
            // Total cost is the per-unit count times the chosen quantity, for example 3 × 4 = 12.
            get { return (int)(m_itemCount * CurrentValue); }
        }


        public void SetItem(uint itemId, uint itemCount)
        {
            m_itemId = (int)itemId;
            m_itemCount = (int)itemCount;
            icon.sprite = CommonDefine.GetItemSprite(m_itemId);
            inputField.text = CurrentValue.ToString();
            checkNeed();
        }

        /// <summary>
        /// With no item set, the cost row is hidden. Otherwise the cost shows green only when it is
        /// strictly below the owned amount, so a cost of 5 with 5 owned shows red.
        /// </summary>
        void checkNeed()
        {
            if (m_itemId == 0)
            {
                need.SetActive(false);
                return;
            }
            need.SetActive(true);
            uint count = Cafe.InventorySystem.GetItemCount(m_itemId);
            if (CurrentCost < count)
            {
                needText.text = string.Format("<color=#00ff00ff>{0}</color>/{1}", CurrentCost, count);
            }
            else
            {
                needText.text = string.Format("<color=#ff0000ff>{0}</color>/{1}", CurrentCost, count);
            }
        }

        /// <summary>
        /// Exposes the int field as uint, the type ConsumeMgr.CheckCost receives after its own cast
        /// back to int.
        /// </summary>
        public uint ItemId
        {
            get { return (uint)m_itemId; }
        }
    }
}
