/*
 * Sets up the UI canvases and camera from the object's children at wake. Each WindowLayer enum
 * name is matched to a child Canvas, whose sorting order becomes the enum's numeric value, so
 * layers stack in enum-value order. GetLayer returns those canvases' transforms. Each F2 press
 * toggles between hiding and showing the JoyStickUI window and the BottomMost layer, both reached
 * through UIManager.
 */
using System.Collections.Generic;
using DG.Tweening;
using WelvaBex.Cfg.Scene;
using WelvaBex.Managers.Event;
using WelvaBex.Managers.SingletonMono;
using WelvaBex.Managers.UI.MainUI;
using UnityEngine;
using UnityEngine.UI;
using Cafe.GUI.MainUI;
using Cafe;
using Cafe.Core;
using Cafe.Managers.File;
namespace WelvaBex.Managers.UI
{
    //ＵＩ摄影机管线
    public class UICanvasCtrl : MonoBehaviour
    {
        Camera m_camera;
        Dictionary<WindowLayer, Canvas> m_uiLayers;

        public Camera Camera { get { return m_camera; } }

        void Awake()
        {
            // GetComponentInChildren also searches this object, returning the first Camera found.
            m_camera = GetComponentInChildren<Camera>();
            var layerNames = System.Enum.GetNames(typeof(WindowLayer));
            m_uiLayers = new Dictionary<WindowLayer, Canvas>();
            for (int i = 0; i < layerNames.Length; i++)
            {
                Transform t = transform.Find(layerNames[i]);
                if (t != null)
                {
                    // A child named after a layer must carry a Canvas, or the next line throws.
                    var c = t.GetComponent<Canvas>();
                    // The sorting order is the enum member's numeric value, so a member with a
                    // higher value draws above one with a lower value.
                    c.sortingOrder = (int)System.Enum.Parse(typeof(WindowLayer), layerNames[i]);
                    var windowLayer = (WindowLayer)System.Enum.Parse(typeof(WindowLayer), layerNames[i]);
                    m_uiLayers.Add(windowLayer, c);
                }
            }
        }

        /// <summary>
        /// True after F2 has hidden the UI and false while it is shown; it starts false, so the
        /// first F2 press hides.
        /// </summary>
        private bool isshowUI = false;


        void Update()
        {
            if (Input.GetKeyDown(KeyCode.F2))
            {
                if (isshowUI)
                {
                    isshowUI = false;
                    SingletonMono<UIManager>.Current.GetGameWindow<JoyStickUI>().ShowUI();
                    // Goes through UIManager's GetLayer rather than this class's map.
                    SingletonMono<UIManager>.Current.GetLayer(WindowLayer.BottomMost).gameObject.SetActive(true);
                }
                else
                {
                    isshowUI = true;
                    SingletonMono<UIManager>.Current.GetGameWindow<JoyStickUI>().HideUI();
                    SingletonMono<UIManager>.Current.GetLayer(WindowLayer.BottomMost).gameObject.SetActive(false);
                }
            }
        }
        

        public Transform GetLayer(WindowLayer layerType)
        {
            Canvas uiLayer;
            m_uiLayers.TryGetValue(layerType, out uiLayer);
            // A layer with no matching child canvas gives a null uiLayer, and .transform then
            // throws.
            return uiLayer.transform;
        }
    }
}
