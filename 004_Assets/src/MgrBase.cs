/*
 * Base for singleton managers. Each Init call reparents the manager under the given root, but the
 * subclass setup in doInit runs only on the first call.
 */
using UnityEngine;

namespace WelvaBex.Managers.Base
{
    /// <summary>
    /// 管理器基类
    /// </summary>
    public class MgrBase<T> : SingletonMono<T> where T : MonoBehaviour
    {
        bool m_inited;

        public virtual void Init(GameObject root)
        {
            transform.SetParent(root.transform, false);
            if (!m_inited)
            {
                doInit();
            }
            m_inited = true;
        }

        protected virtual void doInit()
        {
        }
    }
}
