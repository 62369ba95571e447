/*
 * Sits on a window prefab's root: it holds the window's layer, shows or hides the window through
 * its own active state, runs an update delegate each frame, and finds children or their components
 * under itself.
 */
using System;
using UnityEngine;

namespace WelvaBex.Managers.UI
{
    /// <summary>
    /// 界面预设根节点上的组件: 查找子节点, 每帧回调界面的update
    /// </summary>
    public class Window : MonoBehaviour
    {
        public WindowLayer windowLayer = WindowLayer.Normal;

        public Action updateHandler;

        /// <summary>
        /// Hiding deactivates this object, so Unity stops calling Update and updateHandler does not
        /// run while the window is hidden.
        /// </summary>
        public bool Visible
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        void Update()
        {
            if (updateHandler != null)
            {
                updateHandler();
            }
        }

        public GameObject GetObjByPath(string path, GameObject parent = null)
        {
            return U3DUtil.GetObjByPath(parent != null ? parent : gameObject, path);
        }

        public GameObject GetObjByName(string name)
        {
            return U3DUtil.GetObjByName(gameObject, name, true);
        }

        public T GetUIByPath<T>(string path) where T : Component
        {
            return U3DUtil.GetComponentByPath<T>(gameObject, path);
        }

        public T GetUIByName<T>(string name) where T : Component
        {
            return U3DUtil.GetComponentByName<T>(gameObject, name, true);
        }
    }
}
