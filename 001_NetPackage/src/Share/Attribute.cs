/*
 * At initialization, reads every row of the w_attr table and registers its id, key name, name and
 * display name through Attr.SetContext.
 */
using Cafe.Model;
using DB = Cafe.DB;

namespace Cafe
{
    public class AttributeSystem : GameSystem.Singleton<AttributeSystem>
    {
        public override void Initialize()
        {
            base.Initialize();

            foreach (var attr in DB.QueryHelper<DB.w_attr>.QueryAll())
            {
                Attr.SetContext(
                    (AttrID)attr.id, attr.keyname, attr.name, attr.dispname);
            }
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }
    }
}
