/*
 * Switches the role-creation UI between its steps by toggling the name input, random button,
 * create button and tip text. The owner must assign onClickCreate and onClickRandom before Start
 * runs, because Start subscribes them to the buttons. The input step and the create step show
 * disjoint controls. A tip shown by ShowTips hides itself two seconds later through Invoke.
 */
using WelvaBex.Cfg.Base;
using WelvaBex.Cfg.Language;
using WelvaBex.Common;
using WelvaBex.Managers.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace WelvaBex.Character.CreateRole
{
    public class CreateRoleViewer : MonoBehaviour
    {
        public InputField inputField;
        public Button createBtn;
        public Button randomButton;
        public Text tipText;

        public UnityAction onClickCreate;
        public UnityAction onClickRandom;

        void Start()
        {
            // The delegate value held at Start is what gets added, so reassigning the field
            // afterwards does not change what the button calls.
            createBtn.onClick.AddListener(onClickCreate);
            randomButton.onClick.AddListener(onClickRandom);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            inputField.gameObject.SetActive(false);
            createBtn.gameObject.SetActive(false);
            randomButton.gameObject.SetActive(false);
            tipText.gameObject.SetActive(false);
        }

        /// <summary>
        /// 显示输入框
        /// </summary>
        public void ShowInputField()
        {
            // While the name is being entered the create button stays hidden; the tip text is left
            // as it was.
            inputField.gameObject.SetActive(true);
            createBtn.gameObject.SetActive(false);
            randomButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// 展示昵称
        /// </summary>
        public void ShowNick(string nick)
        {
            inputField.text = nick;
        }

        /// <summary>
        /// 显示创建
        /// </summary>
        public void ShowCreateBtn()
        {
            // Moving to the create step hides the input and random controls, the reverse of
            // ShowInputField.
            createBtn.gameObject.SetActive(true);
            inputField.gameObject.SetActive(false);
            randomButton.gameObject.SetActive(false);
        }

        public void ShowTips(string tips)
        {
            tipText.gameObject.SetActive(true);
            tipText.text = tips;
            // Invoke finds the method by its name string, so renaming HideTipsDelayed stops the
            // tip from hiding without any compile error.
            Invoke("HideTipsDelayed", 2f);
        }

        private void HideTipsDelayed()
        {
            // Invoke can only call parameterless methods, so this wrapper forwards to HideTips,
            // which ignores its argument.
            HideTips(null);
        }

        public void HideTips(string tips)
        {
            tipText.gameObject.SetActive(false);
        }

        /// <summary>
        /// 隐藏所有
        /// </summary>
        public void HideAll()
        {
            tipText.gameObject.SetActive(false);
            createBtn.gameObject.SetActive(false);
            inputField.gameObject.SetActive(false);
            randomButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// 获取输入文本内容
        /// </summary>
        public string GetInputTextContent
        {
            get
            {
                // This returns whatever the field holds now, either a name set by ShowNick or text
                // the player typed.
                return inputField.text;
            }
        }
    }
}
