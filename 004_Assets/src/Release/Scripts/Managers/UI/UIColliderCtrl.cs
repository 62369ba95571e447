/*
 * Raises onClick on pointer clicks, and also on any left-button release anywhere when touch is
 * set. While enable is false, both routes do nothing. With delay set, the anywhere-release check
 * waits until a second of frame time has passed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Cafe.Managers.UI.view
{
    /// <summary>
    /// 测试用组件
    /// </summary>
    public class UIColliderCtrl : MonoBehaviour, IPointerClickHandler
    {
        public Action onClick;

        /// <summary>
        /// Grows only while delay is true and is never reset, so after the first second the wait no
        /// longer applies.
        /// </summary>
        public float dt;
        public bool delay = false;

        public bool touch = false;   //是否点击任意一个地方都可以关闭

        public bool enable = true;
        public void OnPointerClick(PointerEventData eventData)
        {
            if (enable)
            {
                if (onClick != null)
                {
                    onClick();
                }
            }
        }

        void Update()
        {
            if (delay)
            {
                dt += Time.deltaTime;
                if (dt < 1f)
                {
                    return;
                }
            }
            if (touch && Input.GetMouseButtonUp(0))
            {
                // Passes null event data; OnPointerClick does not read its argument.
                OnPointerClick(null);
            }
        }
    }
}
