/*
 * Role is built in one of two ways: from a RoleID, which seeds the id property and attributes and
 * a placeholder name, or by patching a copy of another Role.
 */
using Cafe.Character;
using UnityEngine;

namespace Cafe.Model
{
    public class Role : RoleAttrSet
    {
        public Role(RoleID id)
        {
            Id = id;
            SetProperty("ID", (int)id);
            SetAttribute(AttrID.Id, (uint)id);
            SetAttribute(AttrID.Name, "获取中...");
        }

        public Role(Role other)
        {
            Patch(other);
        }
    }
}
