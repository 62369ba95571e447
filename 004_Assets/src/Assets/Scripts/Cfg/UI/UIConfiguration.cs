/*
 * Config row describing one UI window: parent, class and prefab path, window type, show and
 * collider modes, close and reset flags, currency display and unlock condition. The getters parse
 * their string fields on every call and return new objects each time.
 */
using System.Collections.Generic;
using WelvaBex.Cfg.Base;
using WelvaBex.Managers.UI;

namespace WelvaBex.Cfg.UI
{
    public class UIConfiguration : CfgItemBase
    {
        public uint parent;
        public string describe;// UNIT描述
        public string csharpClass;
        public string child;//预设的存储路径
        public bool isManual;//     “true”为手动创建，“false”为fsm自动创建
        public UIWindowType windowType;
        public bool isStartWindow; // true为解锁的界面
        public UIWindowShowMode showMode;
        public UIWindowColliderMode colliderMode;
        public bool touchClose;
        public bool forceResetWindow;
        public bool forceClearBackSeqData;
        public string moneyShow;
        public UIWindowUnlockMode unlock;
        public string unlockParams;
        public uint isPreLoad;

        public List<KeyValuePair<uint, uint>> GetMoneyShowList
        {
            get
            {
                // moneyShow is read as semicolon-separated "a,b" pairs. For example, "1,100;2,50"
                // gives (1,100) and (2,50). An empty or null string gives an empty list.
                var moneyList = new List<KeyValuePair<uint, uint>>();

                if (!string.IsNullOrEmpty(moneyShow))
                {
                    string[] moneyShows = moneyShow.Split(';');
                    foreach (string item in moneyShows)
                    {
                        string[] is1 = item.Split(',');

                        KeyValuePair<uint, uint> kv = new KeyValuePair<uint, uint>(System.Convert.ToUInt32(is1[0]), System.Convert.ToUInt32(is1[1]));

                        moneyList.Add(kv);
                    }
                }

                return moneyList;
            }
        }

        // 固定的货币显示
        public List<int> GetCurrencyShow
        {
            get
            {
                // This getter reads the same moneyShow field as plain semicolon-separated
                // integers, so "1;2" gives [1, 2]. A value in pair form would make Convert.ToInt32
                // throw.
                var currList = new List<int>();

                if (!string.IsNullOrEmpty(moneyShow))
                {
                    string[] moneyShows = moneyShow.Split(';');

                    for (int i = 0; i < moneyShows.Length; i++)
                    {
                        currList.Add(System.Convert.ToInt32(moneyShows[i]));
                    }
                }

                return currList;
            }
        }

        /// <summary>
        /// 获取Unlock参数
        /// </summary>
        public KeyValuePair<uint, uint> GetUnlockParams()
        {
            // unlockParams in "a,b" form becomes a pair; "3,10" gives (3, 10).
            var array = unlockParams.Split(',');
            return new KeyValuePair<uint, uint>(System.Convert.ToUInt32(array[0]), System.Convert.ToUInt32(array[1]));
        }

        public uint GetUnlockParam()
        {
            // Reads the whole of unlockParams as a single number, for settings that hold one
            // value.
            return System.Convert.ToUInt32(unlockParams);
        }
    }
}
