/*
 * Shows an averaged frame rate in a Text on the same GameObject. The value is refreshed every half
 * second while WelvaBexDefine.ShowGM is on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace WelvaBex
{
    public class FpsCounter : MonoBehaviour
    {
        private float m_updateInterval = 0.5f; // Sample duration, seconds.
        private float m_frameCount;
        private float m_accum;
        private float m_timeLeft;
        private uint m_fps;             // fps
        private double m_memory;

        private Text m_fpsTxt;                // fps text


        void Awake()
        {
            // Awake needs a Text component on this object; without one, the next line throws.
            m_fpsTxt = GetComponent<Text>();
            m_fpsTxt.text = string.Empty;
            StartCoroutine(getMemoryRoutine());
        }

        IEnumerator getMemoryRoutine()
        {
            yield return new WaitForSeconds(5);
        }

        void Start()
        {
            m_timeLeft = m_updateInterval;
        }

        void Update()
        {
            if (!WelvaBexDefine.ShowGM)
                return;
            m_timeLeft -= UnityEngine.Time.deltaTime;
            // Each frame adds its instantaneous rate, scaled by timeScale. At the end of the
            // interval the sum is divided by the frame count and truncated to uint. For example,
            // 30 frames of 1/60 s at scale 1 give 1800 / 30 = 60.
            m_accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
            ++m_frameCount;

            // Interval ended - update GUI text and start new interval
            if (m_timeLeft <= 0.0)
            {
                m_fps = (uint)(m_accum / m_frameCount);
                m_timeLeft = m_updateInterval;
                m_accum = 0.0f;
                m_frameCount = 0.0f;

                m_fpsTxt.text = string.Format("Fps:{0}", m_fps);
            }
        }
    }

}
