/*
 * Row type and manager for ModelRes.txt, which pick model entries by ranges of resNum.
 */
using System.Collections.Generic;
using System.Linq;
using WelvaBex.Cfg.Base;


namespace WelvaBex.Cfg.Model
{
    public class ModelResCfg : CfgItemBase
    {
        public string name;
        public int resNum;
    }

    public class ModelResCfgMgr : CfgMgrBase<ModelResCfg, ModelResCfgMgr>
    {
        public const string CfgName = "ModelRes.txt";

        /// <summary>
        /// 按resNum范围获取列表
        /// </summary>
        private List<ModelResCfg> GetList(int low, int top)
        {
            // Both bounds are inclusive, and entries keep the order of items.
            return items.Where(p => p.resNum >= low && p.resNum <= top).ToList();
        }

        /// <summary>
        /// 获取怪物列表
        /// </summary>
        public List<ModelResCfg> GetMonsterList()
        {
            // resNum values from 3000 to 3999 inclusive form the monster list.
            return GetList(3000, 3999);
        }

        /// <summary>
        /// 获取角色列表
        /// </summary>
        public List<ModelResCfg> GetCharacterList()
        {
            // resNum values from 1 to 10 inclusive form the character list.
            return GetList(1, 10);
        }
    }
}
