/*
 * Staggered show and hide: Play activates this object and switches its children on from first to
 * last, one every Interval seconds. Close switches them off from last to first and then
 * deactivates the object. Both stop any running sequence first, so a new call cuts off an
 * unfinished one.
 */
using System.Collections;
using UnityEngine;

namespace Assets.__test.FightTest._script
{
    /// <summary>
    /// 逐个显示/隐藏子节点
    /// </summary>
    public class ForeachActive : MonoBehaviour
    {
        public float Interval = 0.05f;

        public void Play()
        {
            StopAllCoroutines();
            gameObject.SetActive(true);
            StartCoroutine(Foreach(true));
        }

        public void Close()
        {
            StopAllCoroutines();
            StartCoroutine(Foreach(false));
        }

        IEnumerator Foreach(bool active)
        {
            int count = transform.childCount;
            for (int i = 0; i < count; i++)
            {
                transform.GetChild(active ? i : count - 1 - i).gameObject.SetActive(active);
                yield return new WaitForSeconds(Interval);
            }
            if (!active)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
