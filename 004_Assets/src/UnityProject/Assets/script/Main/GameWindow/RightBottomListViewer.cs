/*
 * Fills this object with one ButtonItem per MainUIBtnCfg. The first child serves as the first
 * button and clones of it serve as the rest, and each item gets this viewer's CallBack. InvokeHide
 * deactivates the whole list after a delay.
 */
using System;
using System.Collections.Generic;
using Cafe.GUI.MainUI.viewer.vo;
using WelvaBex.Cfg.MainUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Cafe.GUI.MainUI.viewer
{
    public class RightBottomListViewer : MonoBehaviour
    {
        private Transform m_defaultItem;
        public Action<MainUIBtnCfg> CallBack;
        private void Awake()
        {
            m_defaultItem = this.transform.GetChild(0);
        }
        public void ShowBtns(List<MainUIBtnCfg> btns)
        {
            Transform item;
            for (int i = 0; i < btns.Count; i++)
            {

                if (i == 0)
                {
                    // The template itself becomes the first button, so an empty list leaves it
                    // untouched.
                    item = m_defaultItem;
                }
                else
                {
                    item = Instantiate(m_defaultItem);
                    item.transform.SetParent(this.transform, false);
                }

                item.name = btns[i].id.ToString();
                
                ButtonItem bi = item.gameObject.AddComponent<ButtonItem>();
                bi.SetData(btns[i]);
                // CallBack is copied into each item here, so it must be assigned before ShowBtns.
                bi.CallBack = CallBack;
            }
        }

        public void InvokeHide(float delaytime)
        {
            // Calls hide by name through MonoBehaviour.Invoke after delaytime seconds.
            this.Invoke("hide", delaytime);
        }

        private void hide()
        {
            gameObject.SetActive(false);
        }
    }
}
