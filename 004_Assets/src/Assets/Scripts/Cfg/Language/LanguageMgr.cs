/*
 * Loads Language.txt into a map from the first column (the key) to the second column (the text),
 * and looks text up by key. Init must be called before GetString, because the constructor only
 * creates an empty map. Rows follow the same layout as the generic loader: the first two lines are
 * skipped and the last line is dropped.
 */
using WelvaBex.Cfg.Base;
using GARROLIX.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WelvaBex.Cfg.Language
{
    public class LanguageMgr : Singleton<LanguageMgr>
    {
        private const string CfgName = "Language.txt";

        private Dictionary<string, string> m_languageMap;

        public LanguageMgr()
        {
            m_languageMap = new Dictionary<string, string>();
        }

        public void Init()
        {
            string content = CfgLoader.loadCfg(CfgName);
            parseCfgToDic(content);
        }

        private void parseCfgToDic(string content)
        {
            if (String.IsNullOrEmpty(content))
            {
                Cafe.Log.Error("parseCfgToDic string empty");
            }

            // 换行
            string[] cfgLine = content.Split('\n');
            int count = cfgLine.Length - 3;
            for (int row = 0; row < count; row++)
            {
                string[] columnData = cfgLine[row + 2].Split('\t');
                // A repeated key is logged, and then Add throws because the key already exists.
                if (m_languageMap.ContainsKey(columnData[0]))
                {
                    Cafe.Log.Error(string.Format("配置文件：{0} 的【key】重复：{1}", CfgName, columnData[0]));
                }
                m_languageMap.Add(columnData[0], columnData[1]);
            }
        }

        public string GetString(string key)
        {
            if (m_languageMap.ContainsKey(key))
            {
                return m_languageMap[key];
            }
            Cafe.Log.Error(string.Format("{0} 在 {1} 不存在", key, CfgName));
            // A missing key is logged and the key itself is returned, so the UI shows the raw key
            // instead of failing.
            return key;
        }
    }
}
