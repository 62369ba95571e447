/*
 * Generic loader that reads a tab-separated config file into typed row objects. It fills each
 * row's public fields by matching column header names to field names through reflection. The
 * constructor reads the derived manager's public CfgName field, lowercases it, loads that file and
 * parses it at once. A derived manager without a public CfgName field makes GetField return null,
 * so construction throws. Each row is stored both in the ordered items list and in an id-keyed
 * dictionary that getCfg reads.
 */
using System.Collections.Generic;
using System;
using GARROLIX.Utils;

namespace WelvaBex.Cfg.Base
{
    /// <summary>
    /// 该类用属性的名字来初始化
    /// </summary>
    public class CfgMgrBase<T, MeT> : Singleton<MeT> where T : CfgItemBase, new() where MeT : CfgMgrBase<T, MeT>, new()
    {
        protected Dictionary<uint, T> _cfgDic;
        protected string _cfgFileName;

        public List<T> items = new List<T>();

        public CfgMgrBase()
        {
            _cfgDic = new Dictionary<uint, T>();
            items = new List<T>();

            Type type = typeof(MeT);
            System.Reflection.FieldInfo field = type.GetField("CfgName");
            _cfgFileName = field.GetValue(null).ToString().ToLower();

            Loger.Log(string.Format("parse cfg:{0}, cfgFile:{1}", this, _cfgFileName));
            string content = CfgLoader.loadCfg(_cfgFileName);

            parseCfgToDic(content);
        }

        /// <summary>
        ///  根据编号获得配置
        /// </summary>
        public T getCfg(uint id)
        {
            T cfg;
            // TryGetValue leaves cfg at its default when the id is absent, so an unknown id
            // returns null.
            _cfgDic.TryGetValue(id, out cfg);
            return cfg;
        }

        protected virtual void parseCfgToDic(string content)
        {
            // 换行
            string[] cfgLine = content.Split('\n');

            // 取出属性名
            string[] proName = cfgLine[0].Split('\t');

            int count = cfgLine.Length - 3;
            // The last header column is never read as a property.
            int propertyNum = proName.Length - 1;

            Type type = typeof(T);
            System.Reflection.FieldInfo[] propertyInfo = type.GetFields();

            for (int row = 0; row < count; row++)
            {
                T item = new T();

                string[] columnData = cfgLine[row + 2].Split('\t');
                for (int column = 0; column < propertyNum; column++)
                {
                    string pName = proName[column];
                    // A header literally named "0" aborts the whole parse, but rows added before
                    // it stay loaded.
                    if (pName == "0")
                    {
                        Loger.LogError(string.Format("{0} 配置中存在 某一列的名字是0", _cfgFileName));
                        return;
                    }

                    string value = columnData[column];
                    value = value.Trim();

                    // A column whose name matches no field is ignored. If conversion fails, the
                    // error is logged and the field keeps its default. The logged id may still be
                    // 0 if the id column has not been reached yet.
                    foreach (var p in propertyInfo)
                    {
                        if (p.Name == pName)
                        {
                            try
                            {
                                object realValue = CUtil.GetValue(value, p.FieldType);
                                p.SetValue(item, realValue);
                            }
                            catch (Exception e)
                            {
                                Loger.LogError(string.Format("cfg: {0} id:{1} 属性 {2} 数值 {3}  error:{4}", _cfgFileName, item.id, p.Name, value, e.Message));
                            }
                        }
                    }
                }

                // The row is registered before initItemOver runs, so the hook sees a fully filled
                // item.
                addItem(item);
                item.initItemOver();
            }
        }

        protected virtual void addItem(T item)
        {
            items.Add(item);

            // A duplicate id is logged first. The following Add then throws on the existing key,
            // after the row has already been put in items.
            if (_cfgDic.ContainsKey(item.id))
            {
                Loger.LogError(string.Format("配置文件：{0} 的id重复：{1}", _cfgFileName, item.id));
            }

            _cfgDic.Add(item.id, item);
        }
    }
}
