/*
 * A main-UI button image. SetData stores a MainUIBtnCfg and loads its icon as the sprite, and a
 * click passes that config to CallBack when one is set.
 */
using System;
using WelvaBex.Cfg.MainUI;
using WelvaBex.Managers.Res;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Cafe.GUI.MainUI.viewer.vo
{
    public class ButtonItem : MonoBehaviour,IPointerClickHandler
    {
        private Image m_image;
        private MainUIBtnCfg m_cfg;

        public Action<MainUIBtnCfg> CallBack;
        
        private void Awake()
        {
            // SetData uses this lookup, so the object needs an Image.
            m_image = gameObject.GetComponent<Image>();
        }

        public void SetData(MainUIBtnCfg cfg)
        {
            m_cfg = cfg;
            m_image.sprite = ResManager.Current.LoadAsset(cfg.icon).LoadSprite();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (CallBack != null)
            {
                CallBack.Invoke(m_cfg);
            }
        }
    }
}
