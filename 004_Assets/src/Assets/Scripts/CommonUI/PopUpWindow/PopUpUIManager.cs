/*
 * A popup window that shows either a plain confirm/cancel dialog or a numeric quantity dialog used
 * to sell an item. initUI looks up every control by path under the window, switches to Common mode
 * (which hides the numeric panel) and wires the button and input listeners. ShowSellDialog
 * switches to Numeric mode, fills in the item's name, icon, quality and price, and stores the
 * quantity bounds, the unit price and the callbacks. The Add and Reduce buttons step the quantity
 * within those bounds, and typing in the input field recomputes the total price. Confirm clamps
 * the typed quantity into range and hands it to the stored callback, while Cancel runs the cancel
 * callback; both then close the window.
 */
using WelvaBex.Common;
using WelvaBex.Managers.UI;
using Cafe.Model;
using Cafe;
using System;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace FendaDor.PopUpWindow
{
    public class PopUpUIManager : UIBaseWindow
    {
        public Text DialogInfo;
        public Button ConfirmBtn;
        public Button CancelBtn;
        public Button AddBtn;
        public Button ReduceBtn;
        public Slider NumericSlider;
        public InputField NumericInput;
        public Text ItemName;
        public Image Icon;
        public Image Quality;
        public Image PriceType;
        public Text PriceSum;
        public Text Desc;

        public delegate void OnClickEventDialog();

        public enum PopUpDialogType
        {
            Common = 0,
            Numeric = 1,
            Input = 2,
        }

        /// <summary>
        /// Invoked by OnClickConfirm only when the dialog is not in Numeric mode.
        /// </summary>
        private OnClickEventDialog confirmEvent;
        private OnClickEventDialog cancelEvent;

        /// <summary>
        /// Current quantity stepped by the Add and Reduce buttons, kept within minCount..maxCount
        /// by their guards.
        /// </summary>
        private int buyCount;
        private int minCount;
        private int maxCount;
        /// <summary>
        /// Unit price; totals shown in PriceSum are quantity times this, e.g. 3 × 25 = 75.
        /// </summary>
        private int price;

        private Action<int, int, int> numericOkEvent;
        /// <summary>
        /// Receives the item id and the clamped quantity, and is cleared after one call so a later
        /// confirm cannot fire it again.
        /// </summary>
        private Action<ulong, int> sellOKEvent;

        /// <summary>
        /// Item id set by ShowSellDialog and reset to 0 in initUI.
        /// </summary>
        private ulong _id = 0;
        private int _type = 0;
        private PopUpDialogType _dialogType = PopUpDialogType.Common;


        public override void InitWindow()
        {
            base.InitWindow();
            doInitWindow(ResId.mk(6,16,2));
        }

        protected override void initUI()
        {
            base.initUI();
            _id = 0;
            _type = 0;
            // Paths are relative to the window root and must match its hierarchy for the lookups
            // to find the controls.
            DialogInfo = window.GetUIByPath<Text>("PopInfo/Text");
            ConfirmBtn = window.GetUIByPath<Button>("SelectBtn/Confirm");
            CancelBtn = window.GetUIByPath<Button>("SelectBtn/Cancel");
            AddBtn = window.GetUIByPath<Button>("Numeric/GetNum/Add");
            ReduceBtn = window.GetUIByPath<Button>("Numeric/GetNum/Reduce");
            ItemName = window.GetUIByPath<Text>("Numeric/GetNum/Name");
            Icon = window.GetUIByPath<Image>("Numeric/GetNum/ItemIcon/Icon");
            Quality = window.GetUIByPath<Image>("Numeric/GetNum/ItemIcon/Quality");
            PriceType = window.GetUIByPath<Image>("Numeric/GetNum/SumPrice/Gold");
            PriceSum = window.GetUIByPath<Text>("Numeric/GetNum/SumPrice/Gold/Text");
            NumericInput = window.GetUIByPath<InputField>("Numeric/InputField");
            Desc = window.GetUIByPath<Text>("Numeric/GetNum/describe");
            // Goes through the property so the numeric panel is hidden, which is why it must come
            // after NumericInput has been assigned.
            DialogType = PopUpDialogType.Common;
            // Runs once, after every control has been looked up, because the handlers reference
            // them.
            AddListener();
        }

        protected override void onOpen()
        {
            base.onOpen();
        }

        public void ShowSellDialog(string msg, int min, int max, int defaultValue, Item item, Action<ulong, int> SellOk, OnClickEventDialog onCancel, string yes = null, string no = null)
        {
            DialogType = PopUpDialogType.Numeric;
            CancelBtn.gameObject.SetActive(true);
            ConfirmBtn.gameObject.SetActive(true);
            DialogInfo.gameObject.SetActive(false);
            buyCount = defaultValue;
            minCount = min;
            maxCount = max;
            // These bounds and this price feed the Add/Reduce guards and the clamp in
            // OnClickConfirm.
            price = (int)item.SellPrice;

            PriceType.sprite = CommonDefine.GetItemSprite(1);
            Desc.gameObject.SetActive(false);

            DialogInfo.text = msg;
            _id = (ulong)item.Id;
            cancelEvent = onCancel;
            ItemName.text = item.Name;
            Icon.sprite = CommonDefine.GetItemSprite((int)(InventorySystem.GetItemPrototype(item.ProtoId).Id));
            Quality.sprite = CommonDefine.GetQualitySprite((uint)item.Quality, (int)QualityIco.BagQuality);
            // Shows the single-unit price at first; setting NumericInput.text below raises
            // OnValueChangeInput when the text differs, which replaces this with quantity times
            // price.
            PriceSum.text = item.SellPrice.ToString();
            sellOKEvent = SellOk;
            // For example, a default of 0 with min 1 and max 10 shows 1.
            int value = Mathf.Clamp(defaultValue, min, max);
            NumericInput.text = value.ToString();


        }

        public void ShowNumericDialog(string msg, int min, int max, int defaultValue, int id, int type, Action<int, int, int> onOk, OnClickEventDialog onCancel, string yes = null, string no = null)
        {
        }

        private PopUpDialogType DialogType
        {
            get
            {
                return _dialogType;
            }
            set
            {
                _dialogType = value;
                if (value == PopUpDialogType.Common)
                {
                    // The numeric panel is the InputField's parent object; the Input type leaves
                    // it unchanged.
                    NumericInput.transform.parent.gameObject.SetActive(false);
                }
                else if (value == PopUpDialogType.Numeric)
                {
                    NumericInput.transform.parent.gameObject.SetActive(true);
                }
            }
        }

        private void AddListener()
        {
            ConfirmBtn.onClick.AddListener(OnClickConfirm);
            CancelBtn.onClick.AddListener(OnClickCancel);
            NumericInput.onValueChanged.AddListener(OnValueChangeInput);
            AddBtn.onClick.AddListener(OnClickAddEvent);
            ReduceBtn.onClick.AddListener(OnClickReduceEvent);
        }

        void OnClickReduceEvent()
        {
            // With min 1 and buyCount 1, nothing changes.
            if (buyCount <= minCount)
            {
                return;
            }
            buyCount--;
            NumericInput.text = buyCount.ToString();
            // Total is recomputed from buyCount, e.g. 4 × 25 shows 100.
            PriceSum.text = (buyCount * price).ToString();
        }

        void OnClickAddEvent()
        {
            if (buyCount >= maxCount)
            {
                return;
            }
            buyCount++;
            NumericInput.text = buyCount.ToString();
            PriceSum.text = (buyCount * price).ToString();
        }

        void OnDestroy()
        {

        }

        void OnClickCancel()
        {
            if (cancelEvent != null)
            {
                cancelEvent();
            }
            // The callback runs before the window closes.
            close();
        }

        void OnClickConfirm()
        {
            // In Numeric mode confirmEvent is skipped, and both numeric callbacks run if both are
            // set.
            if (DialogType == PopUpDialogType.Numeric)
            {
                if (numericOkEvent != null)
                {
                    // The typed text is parsed and then clamped, so "15" with a max of 10 passes
                    // 10.
                    numericOkEvent((int)_id, _type, Mathf.Clamp(Extension.ToInt32(NumericInput.text), minCount, maxCount));
                    numericOkEvent = null;
                }
                if (sellOKEvent != null)
                {
                    sellOKEvent(_id, Mathf.Clamp(Extension.ToInt32(NumericInput.text), minCount, maxCount));
                    sellOKEvent = null;
                }
            }
            else if (confirmEvent != null)
            {
                confirmEvent();
            }
            close();
        }

        void OnValueChangedSlider(float value)
        {
            // Convert.ToInt32 rounds to the nearest even integer, so 2.5 becomes 2.
            NumericInput.text = Convert.ToInt32(value).ToString();
        }

        void OnValueChangeInput(string value)
        {
            // The total comes from the parsed text, not from buyCount, so typed values bypass the
            // Add/Reduce bounds here.
            PriceSum.text = (Extension.ToInt32(value) * price) + string.Empty;

        }

        protected override void close()
        {
            base.close();
        }
    }
}
