/*
 * Maps each UISceneLayer enum name to the child transform of the same name when the object wakes,
 * and hands those transforms out by layer. Names with no matching child are not added to the map.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace WelvaBex.Managers.UI.CanvasCtrl
{
    public class UISceneCanvasCtrl : MonoBehaviour
    {
        public Canvas canvas;//UISceneCanvas引用

        private Dictionary<UISceneLayer, Transform> m_layers;//存入Dictionary记录

        void Awake()
        {
            canvas = GetComponent<Canvas>();
            var layerNames = Enum.GetNames(typeof(UISceneLayer));
            m_layers = new Dictionary<UISceneLayer, Transform>();
            //得到UI根节点下的二级节点
            for (int i = 0; i < layerNames.Length; i++)
            {
                // transform.Find matches by name beneath this object, so the child must be named
                // exactly like the enum member.
                var t = transform.Find(layerNames[i]);
                if (t != null)
                {
                    var windowLayer = (UISceneLayer)Enum.Parse(typeof(UISceneLayer), layerNames[i]);
                    m_layers.Add(windowLayer, t);
                }
            }
        }

        /// <summary>
        /// 返回UI场景层级
        /// </summary>
        /// <param name="layerType">输入层级编号</param>
        /// <returns></returns>
        public Transform GetLayer(UISceneLayer layerType)
        {
            Transform uiLayer;
            m_layers.TryGetValue(layerType, out uiLayer);
            // A layer with no entry leaves uiLayer null, and reading .transform on it then throws,
            // so callers should ask only for layers that have a matching child.
            return uiLayer.transform;
        }
    }
}
