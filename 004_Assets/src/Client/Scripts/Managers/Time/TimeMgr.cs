/*
 * Keeps a clock for display, counted in seconds since 1970. After Setup, one coroutine adds a
 * second every real second, and another asks the server for its time every half hour. Each
 * ServerTime event overwrites the counter with the server's value. A relogin ends the request loop
 * but not the ticking.
 */
using System;
using System.Collections;
using Cafe.Core;
using Cafe;
using WelvaBex.Managers.Base;
using WelvaBex.Managers.Event;
using UnityEngine;

namespace WelvaBex.Managers.Time
{
    public class TimeMgr : MgrBase<TimeMgr>
    {
        static float SysInterval = 30f;        //同步服务器时间的 间隔
        uint m_sysTime;         //UI显示的系统时间

        bool m_setuped = false;
        Coroutine m_timingCo;
        Coroutine m_reqCo;

        public uint SysTime
        {
            get { return m_sysTime; }
        }

        protected override void doInit()
        {
            base.doInit();
            Cafe.GameEvent.Listen(this, EventID.ServerTime, onUpdateSysTime);

            EventBus.AddEventListener(Events.Login.ReLogin, onReLogin);
        }

        public void Setup()
        {
            m_setuped = true;
            // Stopping the old coroutines first keeps repeated Setup calls from running two tick
            // loops, which would advance the clock twice per second.
            if (m_timingCo != null) StopCoroutine(m_timingCo);
            if (m_reqCo != null) StopCoroutine(m_reqCo);
            m_timingCo = StartCoroutine(timing());
            m_reqCo = StartCoroutine(reqSysTime());
        }

        void onReLogin()
        {
            m_setuped = false;
        }

        IEnumerator timing()
        {
            while (true)
            {
                // A realtime wait keeps ticking when Time.timeScale is changed or set to zero.
                yield return new WaitForSecondsRealtime(1f);
                ++m_sysTime;
            }
        }

        IEnumerator reqSysTime()
        {
            // The flag is checked after each wait, so once onReLogin clears it the loop ends
            // without sending again.
            while (m_setuped)
            {
                Cafe.GameSystem.Singleton<NetSystem>.Current.Send(new Cafe.NetPacket.get_svr_time_req());
                // 60 × 30 = 1800 seconds between requests, and this wait uses scaled time, unlike
                // the tick loop.
                yield return new WaitForSeconds(60f * SysInterval);
            }
        }

        void onUpdateSysTime(Cafe.GameEvent e)
        {
            // Replaces the counter outright, and the tick loop goes on from the new value.
            m_sysTime = (uint)e.GetProperty("ServerTime").ToInt();
        }

        public int TodaySecond
        {
            get
            {
                // Seconds since local midnight: 01:02:03 local gives 3723.
                return (int)DT.TimeOfDay.TotalSeconds;
            }
        }

        public DateTime DT
        {
            get
            {
                // The Kind is Unspecified, which ToLocalTime treats as UTC, so the counter is read
                // as UTC seconds and shifted to local time.
                var dt = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(m_sysTime);
                return dt.ToLocalTime();
            }
        }

        /// <summary>
        /// 获取当前时间
        /// </summary>
        public DateTime Now
        {
            get
            {
                return TimeHelper.GetDateTimeBySeconds(m_sysTime);
            }
        }
    }
}
