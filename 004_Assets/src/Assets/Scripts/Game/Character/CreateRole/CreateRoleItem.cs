/*
 * Role slot on the role creation screen. On Awake it asks RoleSystem.Current.GetMyRoleAny for a
 * role and shows its name and level. If there is none, it blanks the name and hides the level.
 * Setting Select tweens the icon to full size with the effect shown, or to 73% with the effect
 * hidden, over tweenTime seconds. A click passes this slot to clickCallBack.
 */
using Cafe;
using System;
using Cafe.Model;
using WelvaBex.Common;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Occup = Cafe.Model.Occup;

namespace WelvaBex.Character.CreateRole
{
    public class CreateRoleItem : MonoBehaviour, IPointerClickHandler
    {

        [SerializeField]
        private Image icon;
        [SerializeField]
        private GameObject effect;
        [SerializeField]
        private Text nickName;
        [SerializeField]
        private Text levelText;
        [SerializeField]
        private GameObject levelGameObject;

        /// <summary>
        /// May be left unset; OnPointerClick checks it for null before calling.
        /// </summary>
        public Action<CreateRoleItem> clickCallBack;
        public float tweenTime = 0.15f;

        /// <summary>
        /// 职业Id
        /// </summary>
        public Occup.ID occupId;

        /// <summary>
        /// 是否已经创建
        /// </summary>
        private bool m_created;
        /// <summary>
        /// True only when Awake found a role for this slot.
        /// </summary>
        public bool created { get { return m_created; } }

        private Role m_role;
        public Role Role { get { return m_role; } }

        void Awake()
        {
            m_role = RoleSystem.Current.GetMyRoleAny();
            if (m_role != null)
            {
                nickName.text = m_role.Name;
                levelText.text = string.Format("{0}", m_role.Level);
                m_created = true;
                levelGameObject.gameObject.SetActive(true);
            }
            else
            {
                nickName.text = string.Empty;
                levelGameObject.gameObject.SetActive(false);
            }
        }

        private bool m_select;
        public bool Select
        {
            get { return m_select; }
            // Every assignment restarts the tween, even when the value does not change.
            set
            {
                m_select = value;
                showRoleInfo(m_select);
            }
        }

        /// <summary>
        /// 显示状态
        /// </summary>
        private void showRoleInfo(bool val)
        {
            if (val)
            {
                LeanTween.scale(icon.gameObject, Vector3.one, tweenTime);
                effect.gameObject.SetActive(true);
            }
            else
            {
                // The unselected state scales only x and y to 0.73 and keeps z at 1.
                LeanTween.scale(icon.gameObject, new Vector3(0.73f, 0.73f, 1), tweenTime);
                effect.gameObject.SetActive(false);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (clickCallBack != null)
            {
                clickCallBack(this);
            }
        }
    }
}
