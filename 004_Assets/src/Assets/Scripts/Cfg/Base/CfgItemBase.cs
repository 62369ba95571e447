/*
 * Base record for one parsed config row, keyed by id, with a hook called after its fields are
 * filled.
 */
using WelvaBex.Managers.Res;

namespace WelvaBex.Cfg.Base
{
    public class CfgItemBase
    {
        public uint id;

        public virtual void initItemOver() { }
    }
}
