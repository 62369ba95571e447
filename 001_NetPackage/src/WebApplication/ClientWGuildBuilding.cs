/*
 * Holds guild building rows and building type rows. Each building row names its type through
 * WGuildBuildingType.ID and gives its level plus the guild level, honour and money needed to
 * upgrade; type rows carry a key name, name, description and icon.
 */
using System;

namespace Cafe.Model
{
    public partial class WGuildBuilding
    {
        public ID Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public WGuildBuildingType.ID Type { get; set; }
        public uint Level { get; set; }
        public uint UpNeedGuildLevel { get; set; }
        public uint UpNeedHoner { get; set; }
        public uint UpNeedMoney { get; set; }
    }

    public partial class WGuildBuildingType
    {
        public ID Id { get; set; }
        public string Keyname { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string Icon { get; set; }
    }
}
