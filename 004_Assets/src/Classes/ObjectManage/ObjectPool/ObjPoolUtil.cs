/*
 * Despawn helper with no pool: destroys the given GameObject through Object.Destroy and ignores
 * null.
 */
using UnityEngine;

namespace WelvaBex.Managers.ObjectBool
{
    public static class ObjPoolUtil
    {
        /// <summary>
        /// 回收对象：没有池管理的对象直接销毁
        /// </summary>
        public static void DeSpawn(GameObject go)
        {
            if (go != null)
            {
                Object.Destroy(go);
            }
        }
    }
}
